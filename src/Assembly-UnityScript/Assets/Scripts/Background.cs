/*
 * Builds a repeating parallax layer at startup and scrolls it while the main camera moves, at the
 * camera's speed scaled by velocidad per second.
 */
using System;
using UnityEngine;

[Serializable]
public class Background : MonoBehaviour
{
	public int repeticionAdelante;
	public int repeticionAtras;
	public float velocidad;
	private GameObject camara;
	private float velocidadCamara;

	public Background()
	{
		repeticionAdelante = 1;
		repeticionAtras = 1;
	}

	public virtual void Awake()
	{
		camara = GameObject.Find("Main Camera");
	}

	public virtual void Start()
	{
		crearFondos();
	}

	public virtual void FixedUpdate()
	{
		velocidadCamara = ((ControladorCamara)camara.GetComponent(typeof(ControladorCamara)))
			.velocidadCamara;

		//si la camara se esta moviendo el background se mueve
		if (((ControladorCamara)camara.GetComponent(typeof(ControladorCamara)))
			.moverse)
			transform.Translate(new Vector3(velocidadCamara * velocidad, 0, 0) * Time.deltaTime);
	}

	public virtual void crearFondos()
	{
		var sprite = transform.FindChild("sprite").gameObject;
		var localScale = sprite.transform.localScale;
		float x = ((SpriteRenderer)sprite.GetComponent(typeof(SpriteRenderer))).sprite.bounds.size.x;
		float ancho = sprite.transform.localScale.x * x;

		// Copies go at x = ancho * i in this object's local space and keep the sprite's y and z.
		// Index 0 is skipped because the original occupies it. For example, scale 2 and sprite
		// width 5 give ancho 10, and the default counts of 1 place copies at -10 and 10.
		for (int i = -repeticionAtras; i <= repeticionAdelante; i++) {
			if (i != 0) {
				GameObject copia = (GameObject)Instantiate(sprite, Vector3.zero, Quaternion.identity);
				copia.transform.parent = transform;
				copia.transform.localScale = localScale;
				copia.transform.localPosition = new Vector3(ancho * i, sprite.transform.localPosition.y, sprite.transform.localPosition.z);
			}
		}
	}

	public virtual void Main()
	{
	}
}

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
		var gameObject = transform.FindChild("sprite").gameObject;
		var localScale = gameObject.transform.localScale;
		float x = ((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).sprite.bounds.size.x;
		float num = gameObject.transform.localScale.x * x;

		for (int i = -repeticionAtras; i <= repeticionAdelante; i++) {
			if (i != 0) {
				GameObject gameObject2 = (GameObject)Instantiate(gameObject, Vector3.zero, Quaternion.identity);
				gameObject2.transform.parent = transform;
				gameObject2.transform.localScale = localScale;
				gameObject2.transform.localPosition = new Vector3(num * i, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
			}
		}
	}

	public virtual void Main()
	{
	}
}

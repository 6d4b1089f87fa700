/*
 * Flies an aircraft across the top of the camera view and activates the objects under its "Napalm"
 * child one at a time. Start parents it to the main camera at local x -25, and each fixed step
 * moves it right by velocidad units per second. Once local x reaches -15, the soltarMisiles
 * coroutine runs once. The aircraft destroys itself two seconds after no camera renders it.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ControladorAvion : MonoBehaviour
{
	public float velocidad;
	private GameObject camara;
	private Component[] misiles;
	private bool triggered;
	private ControlGUI controlGUI;
	private float posicionCamaraInicial;
	private float posicionCamaraFinal;
	private float tiempoInicial;

	public ControladorAvion()
	{
		velocidad = 1;
	}

	public virtual void Start()
	{
		misiles = transform.FindChild("Napalm").GetComponentsInChildren(typeof(Transform));
		tiempoInicial = Time.time;
		triggered = false;
		camara = GameObject.Find("Main Camera");
		posicionCamaraInicial = camara.camera.orthographicSize;
		posicionCamaraFinal = 15.0f;
		transform.parent = camara.transform;
		var localPosition = transform.localPosition;
		localPosition.x = -25.0f;
		transform.localPosition = localPosition;
		localPosition = transform.localPosition;
		// orthographicSize is half the view height, so a size of 9 puts the plane at y 7, two
		// units below the top edge.
		localPosition.y = camara.camera.orthographicSize * 7 / 9;
		transform.localPosition = localPosition;

		if (PlayerPrefs.GetInt("sonidos") == 1)
			audio.Play();
	}

	public virtual void OnBecameInvisible()
	{
		UnityEngine.Object.Destroy(gameObject, 2.0f);
	}

	public virtual void FixedUpdate()
	{
		transform.Translate(Vector2.right * Time.deltaTime * velocidad);

		// With velocidad 1, the 10 units from -25 to -15 take 10 seconds of game time.
		if (transform.localPosition.x >= -15.0f && !triggered) {
			triggered = true;
			StartCoroutine("soltarMisiles");
		}
	}

	public virtual IEnumerator soltarMisiles()
	{
		foreach (Component misil in misiles) {
			yield return new WaitForSeconds(0.00369674f);
			misil.gameObject.active = true;
		}
	}

	public virtual void Main()
	{
	}
}

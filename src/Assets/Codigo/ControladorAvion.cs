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
		float num = -25.0f;
		var localPosition = transform.localPosition;
		localPosition.x = num;
		transform.localPosition = localPosition;
		float num2 = camara.camera.orthographicSize * 7 / 9;
		localPosition = transform.localPosition;
		localPosition.y = num2;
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
		float num = Time.time - tiempoInicial;
		transform.Translate(((Vector2.right * Time.deltaTime * velocidad)));

		if (transform.localPosition.x >= -15.0f && !triggered) {
			triggered = true;
			StartCoroutine("soltarMisiles");
		}
	}

	public virtual IEnumerator soltarMisiles()
	{
		foreach (Component misil in misiles) {
			yield return new WaitForSeconds(3.69674E-3f);
			misil.gameObject.active = true;
		}
	}

	public virtual void Main()
	{
	}
}

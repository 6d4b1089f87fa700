using Boo.Lang.Runtime;
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class Alerta
{
	public string mensaje;
	private Color color;
	private float duracion;
	private int size;
	private bool inicializado;

	public Alerta(string texto)
	{
		if (!inicializado) {
			color = Color.white;
			duracion = 5.0E-1f;
			size = 40;
			inicializado = true;
		}

		mensaje = texto;
		alertar();
	}

	public Alerta(string texto, Color colorAlerta)
	{
		if (!inicializado) {
			color = Color.white;
			duracion = 5.0E-1f;
			size = 40;
			inicializado = true;
		}

		mensaje = texto;
		color = colorAlerta;
		alertar();
	}

	public Alerta(string texto, Color colorAlerta, float duracionAlerta)
	{
		if (!inicializado) {
			color = Color.white;
			duracion = 5.0E-1f;
			size = 40;
			inicializado = true;
		}

		mensaje = texto;
		color = colorAlerta;
		duracion = duracionAlerta;
		alertar();
	}

	public Alerta(string texto, Color colorAlerta, float duracionAlerta, int sizeTexto)
	{
		if (!inicializado) {
			color = Color.white;
			duracion = 5.0E-1f;
			size = 40;
			inicializado = true;
		}

		mensaje = texto;
		color = colorAlerta;
		duracion = duracionAlerta;
		size = sizeTexto;
		alertar();
	}

	public virtual void alertar()
	{
		var gameObject = GameObject.Find("Alerta");
		var gameObject2 = new GameObject("tmp");
		GameObject tmp = (GameObject)UnityEngine.Object.Instantiate(gameObject, gameObject.transform.position, gameObject.transform.rotation);
		EfectoAlerta efectoAlerta = (EfectoAlerta)tmp.GetComponent(typeof(EfectoAlerta));
		efectoAlerta.duracion = duracion;
		tmp.tag = "Alerta";
		tmp.guiText.text = mensaje;
		tmp.guiText.enabled = true;
		tmp.guiText.color = color;
		tmp.guiText.fontSize = size;
		tmp.transform.parent = gameObject.transform.parent;

		Array array = (Array)(System.Array)GameObject.FindGameObjectsWithTag("Alerta");
		string text = null;
		tmp.name = RuntimeServices.op_Addition("alerta_", array.length);

		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(array);

		while (enumerator.MoveNext()) {
			GameObject gameObject3 = (GameObject)RuntimeServices.Coerce(enumerator.Current, typeof(GameObject));
			text = gameObject3.name;
			UnityRuntimeServices.Update(enumerator, gameObject3);
		}

		var array2 = text.Split(new char[] { '_' });
		text = array2[1];
		float num = tmp.transform.localPosition.y + (size * 1.0E-1f) / 4.0E1f * (int.Parse(text) - 1);
		Vector3 localPosition = tmp.transform.localPosition;
		localPosition.y = num;
		tmp.transform.localPosition = localPosition;
		tmp.animation.Play();
		UnityEngine.Object.Destroy(gameObject2);
	}
}

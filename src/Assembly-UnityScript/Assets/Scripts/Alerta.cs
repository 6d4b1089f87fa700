/*
 * Shows an on-screen text alert by cloning the scene object named "Alerta", styling its GUIText
 * and stacking it vertically by a number read from the alert names. Every constructor applies the
 * defaults of white text, 0.5 duration and size 40, overrides the values it receives, then
 * immediately calls alertar.
 */
using System;
using UnityEngine;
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
			duracion = 0.5f;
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
			duracion = 0.5f;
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
			duracion = 0.5f;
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
			duracion = 0.5f;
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
		var original = GameObject.Find("Alerta");
		// The clone is later reparented under the template's parent, so its local position starts
		// out equal to the template's.
		GameObject nuevaAlerta = (GameObject)UnityEngine.Object.Instantiate(original, original.transform.position, original.transform.rotation);
		EfectoAlerta efectoAlerta = (EfectoAlerta)nuevaAlerta.GetComponent(typeof(EfectoAlerta));
		efectoAlerta.duracion = duracion;
		nuevaAlerta.tag = "Alerta";
		nuevaAlerta.guiText.text = mensaje;
		nuevaAlerta.guiText.enabled = true;
		nuevaAlerta.guiText.color = color;
		nuevaAlerta.guiText.fontSize = size;
		nuevaAlerta.transform.parent = original.transform.parent;

		// The new alert is named "alerta_N", where N is the count of active objects tagged
		// "Alerta"; for example, three such objects give "alerta_3".
		Array alertas = (Array)GameObject.FindGameObjectsWithTag("Alerta");
		string nombre = null;
		nuevaAlerta.name = "alerta_" + alertas.length;

		foreach (GameObject alerta in alertas) {
			nombre = alerta.name;
		}

		// The offset uses the number after the underscore in the name of whichever tagged object
		// the search returned last. A name without "_" followed by digits would make this split or
		// int.Parse throw.
		var partes = nombre.Split(new char[] { '_' });
		nombre = partes[1];
		// Each step up is size * 0.1 / 40 units, so size 40 with number 3 adds 0.2, and size 80
		// with number 2 also adds 0.2.
		float posicionY = nuevaAlerta.transform.localPosition.y + (size * 0.1f) / 40f * (int.Parse(nombre) - 1);
		Vector3 localPosition = nuevaAlerta.transform.localPosition;
		localPosition.y = posicionY;
		nuevaAlerta.transform.localPosition = localPosition;
		nuevaAlerta.animation.Play();
	}
}

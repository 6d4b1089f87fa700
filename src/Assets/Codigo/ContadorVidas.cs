/*
 * Shows the lives count from Itinerario as "x N", updating the text only when the count changes.
 */
using System;
using UnityEngine;

[Serializable]
public class ContadorVidas : MonoBehaviour
{
	
	private int vidas;

	public virtual void  Start ()
	{
		vidas = Itinerario.cantidadVidas;
	}

	public virtual void  Update ()
	{
		if (vidas != Itinerario.cantidadVidas) {
			guiText.text = "x " + Itinerario.cantidadVidas;
			vidas = Itinerario.cantidadVidas;
		}
	}
}

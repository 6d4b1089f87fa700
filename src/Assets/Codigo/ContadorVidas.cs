using Boo.Lang.Runtime;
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
		if (vidas != Itinerario.cantidadVidas)
			(this.guiText as GUIText).text = "x " + Itinerario.cantidadVidas;
	}
}

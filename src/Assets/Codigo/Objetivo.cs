/*
 * Shows how many points are still needed to reach the one-star score read from Itinerario on
 * MainController, and clears the text once Score.score reaches it.
 */
using System;
using UnityEngine;

[Serializable]
public class Objetivo : MonoBehaviour
{

	private int objetivo;
	private GameObject itinerario;
	private GUIText textoObjetivo;
	
	public virtual void  Start ()
	{
		itinerario = GameObject.Find ("MainController");
		textoObjetivo = GameObject.Find ("contadorObjetivo").guiText;
		objetivo = ((Itinerario)itinerario.GetComponent (typeof(Itinerario))).puntajeUnaEstrella;
	}

	public virtual void  Update ()
	{
		// For example, a target of 500 with a score of 320 shows "you need : 180".
		int faltante = objetivo - Score.score;
		if (faltante > 0)
			textoObjetivo.text = "you need : " + faltante;//seteo el texto
		else
			textoObjetivo.text = String.Empty;//si llego seteo el texto vacio
	}
}

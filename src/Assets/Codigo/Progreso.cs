/*
 * Hides its own object on Awake. When mostrarProgreso is started, it waits one second, then stores
 * the character's position, the camera, the platform width, the progress bar length and the
 * progress head's x position, and sets empezar.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Progreso : MonoBehaviour
{
	private float metrosTotales;
	private float longitudLineaProgreso;
	private GameObject camara;							//script cam
	private bool ocultar;								//te ocultas o no
	private GameObject cabeza;
	private Vector3 origen;
	private GameObject personaje;
	private float tmp;
	private float posicionOriginal;
	private bool empezar;

	public virtual void  Awake ()
	{
		// Because the object is inactive from Awake, Start and Update do not run until something
		// reactivates it.
		this.gameObject.SetActive (false);
	}

	public virtual void  Start ()
	{
	}

	public virtual IEnumerator  mostrarProgreso ()
	{
		yield return new WaitForSeconds(1);
		personaje = GameObject.Find ("PersonajeAnimado");
		this.origen = GameObject.Find ("PersonajeAnimado").gameObject.transform.position;//encuentro al personaje
		camara = GameObject.Find ("Main Camera");
		// The total length is taken from Plataforma's x scale, not from a measured distance.
		metrosTotales = GameObject.Find ("Plataforma").transform.localScale.x;//te guardo su tamaño completo
		longitudLineaProgreso = GameObject.Find ("ProgresoCube").transform.localScale.x;
		cabeza = GameObject.Find ("CabezaProgreso");//obtengo la cabeza del personaje
		this.posicionOriginal = cabeza.transform.localPosition.x;
		empezar = true;
	}

	public virtual void  Update ()
	{
		
	}
}

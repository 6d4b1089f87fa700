/*
 * Moves this object along a fixed path. On the first physics step after Start it drops 5 units,
 * then drifts left and down for 300 physics steps, and left and up after that.
 */
using System;
using UnityEngine;

[Serializable]
public class ComportamientoVampiro : MonoBehaviour
{
	
	private float velocidadAtaqueX;
	private float velocidadAtaqueY;
	private bool posicionInicial;
	private float posicion;
	private GameObject personajeAnimado;
	private int i;

	public virtual void  Start ()
	{
		posicionInicial = true;
		personajeAnimado = GameObject.Find ("PersonajeAnimado");
		velocidadAtaqueX = 2;
		velocidadAtaqueY = 1;
		i = 0;
		transform.position = new Vector3(transform.position.x, transform.position.y, -20);
	}

	public virtual void  FixedUpdate ()
	{
		if (posicionInicial) {
			posicionInicial = false;
			//ajustes para que le gane al personaje
			transform.position = new Vector3(transform.position.x, transform.position.y-5, transform.position.z);
		} else {
			// i counts physics steps, not seconds. At a 0.02 s fixed step, 300 steps last 6 s, so
			// at speeds 2 and 1 the object moves about 12 units left and 6 down before turning
			// upward.
			if (i < 300)
				transform.Translate (new Vector3 (-velocidadAtaqueX, -velocidadAtaqueY, 0) * Time.deltaTime);
			else
				transform.Translate (new Vector3 (-velocidadAtaqueX, velocidadAtaqueY, 0) * Time.deltaTime);
			i++;
		}
	}
}

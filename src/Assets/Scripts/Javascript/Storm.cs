/*
 * Plays this object's animation at random intervals, because Start schedules crearEfecto and
 * crearEfecto plays the animation and reschedules itself. trueno plays the thunder clip through
 * the sound-preference check.
 */
using System;
using UnityEngine;
[Serializable]
public class Storm : MonoBehaviour
{
	public AudioClip sonidoTrueno;
	[HideInInspector]
	public bool activo = false;
	[HideInInspector]
	public bool activarLluvia = false;
	
	public Storm()
	{
	}
	
	public virtual void Start()
	{
		// The int overload of Random.Range gives whole seconds from 0 to 4.
		Invoke("crearEfecto", UnityEngine.Random.Range(0, 5));
	}
	
	public virtual void crearEfecto()
	{
		animation.Play();
		Invoke("crearEfecto", UnityEngine.Random.Range(0, 5));
	}
	
	public virtual void trueno()
	{
		ReproducirSonido.sonido(sonidoTrueno, transform.position);
	}
	
	public virtual void Main()
	{
	}
}

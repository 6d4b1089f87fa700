/*
 * Feeds the Animator's "distancia" parameter each frame. While atacar is set it passes the
 * zombie's x offset from the character, and otherwise a fixed 100. sonidoAtaque plays its clip
 * through the sound preference.
 */
using System;
using UnityEngine;
[Serializable]
public class Zombie : MonoBehaviour
{
	private GameObject personajeAnimado;
	private Animator anim;
	public bool atacar;
	public bool prendido;
	public AudioClip sonido;
	
	public Zombie()
	{
	}
	
	public virtual void Start()
	{
		personajeAnimado = GameObject.Find("PersonajeAnimado");
		anim = (Animator)gameObject.GetComponent(typeof(Animator));
	}
	
	public virtual void Update()
	{
		if (personajeAnimado != null)
		{
			// Positive when the zombie is right of the character: a zombie at x 12 and a character
			// at x 5 give 7.
			float distancia = transform.position.x - personajeAnimado.transform.position.x;
			if (anim)
			{
				if (atacar)
				{
					anim.SetFloat("distancia", distancia);
				}
				else
				{
					anim.SetFloat("distancia", 100);
				}
			}
		}
	}
	
	public virtual void sonidoAtaque()
	{
		if (gameObject != null)
		{
			ReproducirSonido.sonido(sonido, transform.position);
		}
	}
	
	public virtual void Main()
	{
	}
}

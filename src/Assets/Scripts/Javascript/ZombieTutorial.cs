/*
 * Walks the tutorial zombie left at velocidad units per second during physics steps. It pauses
 * whenever the main camera's ControladorCamara reports that it is not moving, and keeps walking if
 * no such component was found. determinarSistema hands off to explotarZombie.
 */
using System;
using UnityEngine;
[Serializable]
public partial class ZombieTutorial : MonoBehaviour
{
	public float velocidad;
	public bool vivo;
	private bool limitado;
	private bool agresion;
	private GameObject personajeAnimado;
	private ControladorCamara controladorCamara;
	private Animator anim;
	
	public ZombieTutorial()
	{
	}
	
	public virtual void Awake()
	{
		controladorCamara = (ControladorCamara)GameObject.Find("Main Camera").GetComponent(typeof(ControladorCamara));
		personajeAnimado = GameObject.Find("PersonajeAnimado");
	}
	
	public virtual void Start()
	{
		anim = (Animator)GetComponent(typeof(Animator));
		vivo = true;
	}
	
	public virtual void autoDestruccion()
	{
		UnityEngine.Object.Destroy(gameObject);
	}
	
	public virtual void FixedUpdate()
	{
		if (controladorCamara != null)
		{
			if (controladorCamara.moverse)
			{
				// Inside FixedUpdate, Time.deltaTime returns the fixed step, so velocidad stays in
				// units per second.
				transform.Translate(new Vector3(-velocidad, 0, 0) * Time.deltaTime);
			}
		}
		else
		{
			transform.Translate(new Vector3(-velocidad, 0, 0) * Time.deltaTime);
		}
	}
	
	public virtual void determinarSistema()
	{
		explotarZombie();
	}
	
	public virtual void Main()
	{
	}
}

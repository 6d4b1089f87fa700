/*
 * Plays the scene title's default animation on start, but only if mostrarNombre was set to true
 * before then.
 */
using UnityEngine;

public class NombreEscenario : MonoBehaviour {
	
	[HideInInspector] public bool mostrarNombre = false;
	
	
	public virtual void Start(){
		if ( mostrarNombre )			animation.Play( );
	}
	
}

/*
 * Runs this object's particle system only while PersonajeAnimado is closer than 40 units: playback
 * starts once when it comes within range and stops at 40 units or more.
 */
using UnityEngine;

public class ActivarParticulas : MonoBehaviour {
	
	private GameObject personaje;
	
	public virtual void Start(){
		personaje = GameObject.Find( "PersonajeAnimado" );
	}
	
	public virtual void Update(){
		float distancia = Vector2.Distance( personaje.transform.position, transform.position );
		ParticleSystem particulas = ( GetComponent( typeof(ParticleSystem) ) as ParticleSystem );
		if ( ! ( distancia >= 40 ) )
		{
			if ( ! particulas.isPlaying )
				particulas.Play( );
		}
		else
			particulas.Stop(  );
	}
	
}

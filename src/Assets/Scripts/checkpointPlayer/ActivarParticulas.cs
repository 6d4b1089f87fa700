using UnityEngine;

public class ActivarParticulas : MonoBehaviour {
	
	private GameObject personaje;
	
	public virtual void Start(){
		personaje = GameObject.Find( "PersonajeAnimado" );
	}
	
	public virtual void Update(){
		float distancia = Vector2.Distance(( (Vector2) personaje.transform.position ), ( (Vector2) transform.position ) );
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

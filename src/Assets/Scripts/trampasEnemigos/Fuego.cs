/*
 * A fire hazard that, while agredir is true, hurts the object named Personaje on contact. It
 * triggers an effect on Filtro, subtracts poderAgresion from shared health, plays a sound, and
 * lights the character's Fuego particles for two seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Fuego : MonoBehaviour {
	
	public  int poderAgresion;
	public  AudioClip sonidoPerderVidaPersonaje;
	public  bool agredir;
	
	public  Fuego(){
		agredir = true;
	}
	
	public virtual void OnTriggerEnter2D(Collider2D other)
	{
		if ( agredir && other.gameObject.name == "Personaje" )
		{
			GameObject.Find( "Filtro" ).SendMessage("activarEfecto");
			Itinerario.vida -= poderAgresion;
			ReproducirSonido.sonido( sonidoPerderVidaPersonaje, transform.position );
			// The coroutine is started by name and runs on its own, so each contact starts another
			// two-second burn.
			StartCoroutine("prenderFuegoPersonaje", other.gameObject);
		}
	}

	public virtual IEnumerator prenderFuegoPersonaje(GameObject personaje){
		Transform fuego = personaje.transform.FindChild( "PersonajeAnimado" ).FindChild( "Fuego" );
		( fuego.GetComponent( typeof(ParticleSystem) ) as ParticleSystem ).Play( );
		yield return new WaitForSeconds( 2 );
		( fuego.GetComponent( typeof(ParticleSystem) ) as ParticleSystem ).Stop( );
	}
	
	public  virtual void Main(){
	}
	
}

using UnityEngine;
using System.Collections;

[System.Serializable]
public class Fuego : MonoBehaviour {
	
	public  int poderAgresion;
	public  AudioClip sonidoPerderVidaPersonaje;
	public  bool agredir;
	
	public  Fuego(){
		this.agredir = true;
	}
	
	public virtual void OnTriggerEnter2D(Collider2D other)
	{
		if ( this.agredir && ( other.gameObject as Object ).name == "Personaje" )
		{
			GameObject.Find( "Filtro" ).SendMessage("activarEfecto");
			Itinerario.vida -= poderAgresion;
			ReproducirSonido.sonido( sonidoPerderVidaPersonaje, ( transform.position ) );
			StartCoroutine("prenderFuegoPersonaje", (other.gameObject as object));
		}
	}

	public virtual IEnumerator prenderFuegoPersonaje(GameObject personaje){
		Transform fuego = ( ( ( personaje.gameObject.transform.FindChild( "PersonajeAnimado" ) as Transform ).transform.FindChild( "Fuego" ) as Transform ) );
		( ( fuego as Transform ).GetComponent( typeof(ParticleSystem) ) as ParticleSystem ).Play( );
		yield return new WaitForSeconds( 2 );
		( ( fuego as Transform ).GetComponent( typeof(ParticleSystem) ) as ParticleSystem ).Stop( );
	}
	
	public  virtual void Main(){
	}
	
}

/*
 * Plays the end-of-level assembly animation and shows ads when it starts. Each star method finds
 * one star object by name, plays the star sound and starts that star's particle system, and
 * reproducirSonido plays the button sound.
 */
using UnityEngine;

public class AnimarEstrellas : MonoBehaviour {

	public AudioClip sonidoEstrella;
	public AudioClip sonidoBotones;

	// Use this for initialization
	void Start () {
		animation.Play("armadoFinNivel");

		AdvertisementHandler.ShowAds();
	}

	public void animarPrimerEstrella(){

		// A star object with this exact name must be in the scene, since its particle system is
		// used with no check.
		GameObject estrella = GameObject.Find("estrella1");
		ReproducirSonido.sonido(sonidoEstrella,transform.position);
		estrella.particleSystem.Play();
	}

	public void animarSegundaEstrella(){
		

		GameObject estrella = GameObject.Find("estrella2");
		ReproducirSonido.sonido(sonidoEstrella,transform.position);
		estrella.particleSystem.Play();
	}

	public void animarTercerEstrella(){
		
	
		GameObject estrella = GameObject.Find("estrella3");
		ReproducirSonido.sonido(sonidoEstrella,transform.position);
		estrella.particleSystem.Play();
	}

	public void reproducirSonido(){
		ReproducirSonido.sonido(sonidoBotones,transform.position);
	}
	
}

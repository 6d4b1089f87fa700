/*
 * Coin pickup. The first trigger contact from Personaje adds puntaje to Score.score, hides the
 * sprite, plays particles and sound, and destroys the coin 1.1 s later.
 */
using UnityEngine;

public class Monedas : MonoBehaviour {

    public int puntaje;
    public AudioClip sonido;

    bool triggered;
    // Use this for initialization
    void Start()
    {
        triggered = false;
        
    }

    void  OnTriggerEnter2D (Collider2D other){

        if (!triggered && other.name == "Personaje")
        {
            // triggered stops more points from being added during the 1.1 s before the coin is
            // destroyed.
            triggered = true;
            particleSystem.Play();
            gameObject.renderer.enabled = false;
            Score.score += puntaje;
            ReproducirSonido.sonido(sonido, transform.position);
            Destroy(gameObject, 1.1f);
        }

	}
}

using UnityEngine;

/// <summary>
/// Health pickup: the first Personaje contact adds cantidadVida to Itinerario.vida, capped at 100.
/// </summary>
public class RecargaVida : MonoBehaviour {
	
	public AudioClip sonidoRecargaVida;
	public int cantidadVida;
	
	bool triggered;
	
	public virtual void Start()
	{
		((TextMesh)transform.FindChild("cantidadVida").GetComponent(typeof(TextMesh))).text = "+"+cantidadVida;
	}
	
	public virtual void OnTriggerEnter2D(Collider2D other) {
		if(other.name == "Personaje" && !triggered)
		{
			triggered = true;
			animation.Play();
			ReproducirSonido.sonido(sonidoRecargaVida, transform.position);
			// For example, 90 + 25 = 115 exceeds the cap, so vida becomes 100.
			if(Itinerario.vida + cantidadVida <= 100) {
				Itinerario.vida += cantidadVida;
			}else {
				Itinerario.vida = 100;
			}
		}
	}
	
	public virtual void destruir() {
		Destroy(gameObject);
	}
	
}

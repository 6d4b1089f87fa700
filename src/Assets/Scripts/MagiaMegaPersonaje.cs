/*
 * Enlarges the character for a timed magic effect. On start it saves the character's jump height
 * and top speed, swaps in this component's values and marks the character as not attackable. Each
 * physics step grows the character by 1% until it reaches the target size. Once the duration is
 * up, it shrinks the character back at the same rate, restores the saved values and destroys
 * itself. The static Personaje.posicionInicial and Itinerario fields carry this state to other
 * scripts.
 */
using UnityEngine;

[System.Serializable]
public class MagiaMegaPersonaje : MonoBehaviour
{
		public float sizePersonaje = 1;
		public int duracionMagia = 15;
		public float velocidadPersonaje;
		public float alturaSalto;
		private GameObject camara;

		public static bool activa;
		private float tiempoDeInicio;
		private float tiempoActual;
		private bool alive;
		private GameObject foreground;
		public AudioClip sonidoVibrarPiso;
		private GameObject personaje;
		private AnimatorPersonaje animatorPersonaje;
		private float sizeInicial;
		private float sizeFinal;
		private float alturaPersonaje;
		public static bool personajeBajando;
		private float velocidadOriginal;
		private float alturaSaltoOriginal;
		
		void Awake () {
				personaje = GameObject.Find ("Personaje");
				animatorPersonaje = (AnimatorPersonaje)personaje.transform.FindChild ("PersonajeAnimado").GetComponent (typeof(AnimatorPersonaje));
				camara = GameObject.Find ("Main Camera");
				foreground = GameObject.Find ("Foreground");//defino la capa de suelo a mover
		}

		void Start ()
		{
				crearMagia ();
		}
	
		public void crearMagia ()
		{					
				alturaSaltoOriginal = animatorPersonaje.alturaSalto;
				alturaPersonaje = transform.position.y;
				sizeInicial = personaje.transform.localScale.x;
				// The target size is relative to the current scale: a scale of 1 with
				// sizePersonaje 1.5 gives a target of 1.5.
				sizeFinal = sizeInicial * sizePersonaje;
				velocidadOriginal = animatorPersonaje.velocidadMaxima;
				animatorPersonaje.velocidadMaxima = velocidadPersonaje;
				animatorPersonaje.alturaSalto = alturaSalto;
				Itinerario.personajeAgredible = false;
				alive = true;
				tiempoDeInicio = Time.time;
				tiempoActual = tiempoDeInicio;
				Itinerario.magia = "megaPersonaje";
		}
		
		void FixedUpdate() 
		{  
				//CONTROLAR SONIDO
				if (animatorPersonaje.grounded)//sonido sobre el suelo
						foreground.animation.Play ();
				else
						foreground.animation.Stop ();
				

				//ACTIVA MAGIA
				if (alive) {
						if (personaje.transform.localScale.x < sizeFinal) {
								// Growth is geometric at 1% per fixed step, so it can overshoot
								// sizeFinal by up to 1%; going from 1 to 1.5 takes about 41 steps.
								// Meanwhile posicionInicial moves 0.05 left per step and is
								// clamped at -13.
								personaje.transform.localScale = personaje.transform.localScale * 1.01f;
								if (Personaje.posicionInicial > -13)
										Personaje.posicionInicial -= 0.05f;
								else
										Personaje.posicionInicial = -13;
						}
				//DESACTIVA MAGIA
				} else {
						// Shrinks at the same 1% rate while moving posicionInicial back toward -7;
						// once the scale is at or under sizeInicial, the effect is torn down.
						if (personaje.transform.localScale.x > sizeInicial) {
								personaje.transform.localScale = personaje.transform.localScale / 1.01f;
								if (Personaje.posicionInicial < -7)
										Personaje.posicionInicial += 0.05f;
						} else if (personaje.transform.localScale.x <= sizeInicial) 
								destruirMagia ();

				}
				
				//CONTROLA TIEMPO DE VIDA DE LA MAGIA
				if (alive) {
						tiempoActual = Time.time;
						float diferencia = tiempoActual - tiempoDeInicio;
						// Elapsed time is rounded up, so with duracionMagia 15 the effect ends
						// once more than 14 seconds have passed.
						diferencia = Mathf.Ceil(diferencia);
						if (diferencia >= duracionMagia)
								alive = false;			
				}

		}//fin update

		public void destruirMagia ()
		{
				alive = false;
				enabled = false;//FixedUpdate no la vuelve a llamar antes de destruirse
				// Scale and x position are set to the fixed values 1 and -7, not derived from the
				// saved starting size.
				personaje.transform.localScale = new Vector3 (1, 1, 1);
				personaje.transform.localPosition = new Vector3 (-7, personaje.transform.localPosition.y, personaje.transform.localPosition.z);
				animatorPersonaje.velocidadMaxima = velocidadOriginal;
				animatorPersonaje.alturaSalto = alturaSaltoOriginal;
				Itinerario.personajeAgredible = true;
				Itinerario.magia = "";
				foreground.animation.Stop ();//detengo el sonido
				Personaje.posicionInicial = -7;
				Alerta alerta=new Alerta("The magic is over");
				
				Destroy (gameObject);
		}

		
}//fin clase

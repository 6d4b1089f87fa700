/*
 * Applies a timed jump boost. On wake it saves the character's jump height and top speed; on start
 * it replaces them with this component's values and speeds the Animator up to 1.3. Each frame it
 * checks the elapsed time, and when duracionMagia is reached it restores the saved values, sets
 * the Animator speed to 1 and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class MagiaMegaSalto : MonoBehaviour
{
		public float alturaSalto;
		public float velocidadMaxima;
		public int duracionMagia;
		private GameObject personajeAnimado;
		private float alturaSaltoOriginal;
		private float velocidadMaximaOriginal;

		private bool alive;
		private float tiempoDeInicio;
		private float tiempoActual;
	
		void Awake ()
		{
				personajeAnimado = GameObject.Find ("PersonajeAnimado");
				// The originals are read in Awake, before crearMagia in Start overwrites them, so
				// destruirMagia can put them back.
				alturaSaltoOriginal = ((AnimatorPersonaje)personajeAnimado.GetComponent (typeof(AnimatorPersonaje))).alturaSalto;
				velocidadMaximaOriginal = ((AnimatorPersonaje)personajeAnimado.GetComponent (typeof(AnimatorPersonaje))).velocidadMaxima;
		}
		void Start ()
		{
				alive = true;
				Itinerario.magia = "megaSalto";
				tiempoDeInicio = Time.time;
				crearMagia ();
		}

		public void crearMagia ()
		{
				((AnimatorPersonaje)personajeAnimado.GetComponent (typeof(AnimatorPersonaje))).alturaSalto = alturaSalto;
				((AnimatorPersonaje)personajeAnimado.GetComponent (typeof(AnimatorPersonaje))).velocidadMaxima = velocidadMaxima;
				((Animator)personajeAnimado.GetComponent (typeof(Animator))).speed = 1.3f;
		}
	
		public void destruirMagia ()
		{
				((AnimatorPersonaje)(personajeAnimado.GetComponent (typeof(AnimatorPersonaje)))).alturaSalto = alturaSaltoOriginal;
				((AnimatorPersonaje)personajeAnimado.GetComponent (typeof(AnimatorPersonaje))).velocidadMaxima = velocidadMaximaOriginal;
				((Animator)personajeAnimado.GetComponent (typeof(Animator))).speed = 1;
				Itinerario.magia = "";
				Alerta alerta=new Alerta("The magic is over");
				Destroy (gameObject);
		}

		void Update ()
		{
				if (alive) {
						tiempoActual = Time.time;
						float diferencia = tiempoActual - tiempoDeInicio;
						// Rounding up means a duracionMagia of 10 ends the effect once elapsed
						// time passes 9 seconds.
						diferencia = Mathf.Ceil(diferencia);
						if (diferencia >= duracionMagia) {
								// Cleared before destruirMagia so the timer check cannot fire
								// again in a later frame while the destroy is pending.
								alive = false;
								destruirMagia ();
						}
				}
		}
	
		
}//fin class

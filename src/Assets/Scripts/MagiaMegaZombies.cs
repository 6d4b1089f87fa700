/*
 * Enlarges enemies for a timed period by setting the static Spawn.sizeEnemigo and starting the
 * foreground animation on start. Each frame it compares the rounded-up elapsed time with
 * duracionMagia. When that is reached, it resets the size to 1, stops the animation, clears
 * Itinerario.magia and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class MagiaMegaZombies : MonoBehaviour
{
		private bool alive;
		public float sizeZombies = 1;
		private GameObject camara;
		public static bool activa;
		private float tiempoDeInicio;
		private float tiempoActual;
		public int duracionMagia = 15;
		private GameObject foreground;
		public int disparosNecesarios=1;//disparos necesarios para matar al zombie

		void Awake ()
		{
				camara = GameObject.Find ("Main Camera");
				foreground = GameObject.Find ("Foreground");//defino la capa de suelo a mover
		}

		void Start ()
		{
				alive = true;
				foreground.animation.Play ();//sonido
				Spawn.sizeEnemigo = sizeZombies;//agrando los zombies
				tiempoDeInicio = Time.time;
				tiempoActual = tiempoDeInicio;
				Itinerario.magia = "megaZombies";
				tiempoDeInicio = Time.time;	
		}

		void Update ()
		{		
				if (alive) {
						tiempoActual = Time.time;
						float diferencia = tiempoActual - tiempoDeInicio;
						diferencia = Mathf.Ceil (diferencia);
						if (diferencia >= duracionMagia) {
								alive = false;
								destruirMagia ();
						}
				}
		}
	
		
		public void destruirMagia ()
		{
				// Resets the size to 1, not to whatever value it held before Start.
				Spawn.sizeEnemigo = 1;
				foreground.animation.Stop ();
				
				Itinerario.magia = "";
				Alerta alerta=new Alerta("The magic is over");
				Destroy (gameObject);
		}
		
}//fin clase

using System;
using UnityEngine;

[Serializable]
public class ExplosionNapalm : MonoBehaviour
{
	private bool triggered;
	public virtual void  Start ()
	{
		triggered = false;
	}

	public virtual void  OnCollisionEnter2D (Collision2D other)
	{
		// Runs once, on the first collision with the Ground layer.
		if (!triggered && other.gameObject.layer == LayerMask.NameToLayer ("Ground")) {
			Transform contenedor = GameObject.Find ("MainController").transform;
			// Reparenting first puts this object and its copies under one parent, so localPosition
			// offsets line up.
			this.transform.parent = contenedor;
			triggered = true;															//seteo que ya se exploto
			// Thirty copies at i*0.8 from this x, giving offsets from -8 to 15.2.
			for (int i = -10; i < 20; i++) {												//instancio 30 lanzallamas
				GameObject lanzallamas = (GameObject)Instantiate (this.gameObject, this.transform.position, this.transform.rotation);

				//uno todos los lanzallamas en un padre
				lanzallamas.transform.parent = contenedor;

				// Copies lose this script and the sprite so they cannot spread again, and they get
				// DestruirNapalm instead.
				Destroy (lanzallamas.GetComponent (typeof(ExplosionNapalm)));		//destruyo el script del lanzallamas
				Destroy (lanzallamas.GetComponent (typeof(SpriteRenderer)));		//destruyo el spriterend
				((ParticleSystem)lanzallamas.GetComponent (typeof(ParticleSystem))).Play ();			//hago andar particulas
				float prox = gameObject.transform.localPosition.x + i * .8f; 									//espaciado con el que lanzo los lanzallamas 			
				Vector3 posicion = lanzallamas.transform.localPosition;						//se lo signo a una mini variable
				posicion.x = prox;										//prox sera la proxima posición
				lanzallamas.transform.localPosition = posicion;					//obtengo la nueva posición
				posicion = lanzallamas.transform.localPosition;									//asigno a una nueva variable
				posicion.z = -16;													//lo acomodo un poco para que no de miedo
				lanzallamas.transform.localPosition = posicion;									//asigno la variable

				lanzallamas.AddComponent (typeof(DestruirNapalm));							//le agrego el script correspondiente a los lanzallamas nuevos
			}
			Destroy (this.gameObject);													//destruyo el lanzallamas
		}
	}
}

using Boo.Lang.Runtime;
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
		if (!triggered && other.gameObject.layer == LayerMask.NameToLayer ("Ground")) {
			Transform contenedor = GameObject.Find ("MainController").transform;
			this.transform.parent = contenedor;
			triggered = true;															//seteo que ya se exploto
			for (int i = -10; i < 20; i++) {												//instancio 30 lanzallamas
				GameObject tmp = (GameObject)Instantiate (this.gameObject, this.transform.position, this.transform.rotation);

				//uno todos los lanzallamas en un padre
				tmp.transform.parent = contenedor;

				Destroy ((ExplosionNapalm)tmp.GetComponent (typeof(ExplosionNapalm)));		//destruyo el script del objeto tmp
				Destroy ((SpriteRenderer)tmp.GetComponent (typeof(SpriteRenderer)));		//destruyo el spriterend
				((ParticleSystem)tmp.GetComponent (typeof(ParticleSystem))).Play ();			//hago andar particulas
				float prox = gameObject.transform.localPosition.x + i * .8f; 									//espaciado con el que lanzo los lanzallamas 			
				Vector3 tmp2 = tmp.transform.localPosition;						//se lo signo a una mini variable
				tmp2.x = prox;										//prox sera la proxima posición
				tmp.transform.localPosition = tmp2;					//obtengo la nueva posición
				int spawn_Z = -16;
				tmp2 = tmp.transform.localPosition;									//asigno a una nueva variable
				tmp2.z = spawn_Z;													//lo acomodo un poco para que no de miedo
				tmp.transform.localPosition = tmp2;									//asigno la variable

				tmp.AddComponent (typeof(DestruirNapalm));							//le agrego el script correspondiente a los lanzallamas nuevos
			}
			Destroy (this.gameObject);													//destruyo el lanzallamas
		}
	}
}

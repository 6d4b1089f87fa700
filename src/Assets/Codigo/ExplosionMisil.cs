using System;
using UnityEngine;

[Serializable]
public class ExplosionMisil : MonoBehaviour
{
	//NAPALM
	public float intensidadExplosion;									//fuerza de la explosion
	public AudioClip sonidoExplosion;									//sonido explosion

	public virtual void  OnTriggerEnter2D (Collider2D other)
	{
		if (other.gameObject.tag == "Objeto") {								//movimiento de los objetos
			float distancia = Vector2.Distance (this.transform.position, other.gameObject.transform.position) / 10;
			//la division por 10 es para acercar los numeros un poco
			GameObject tmp = other.gameObject;								//toma el objeto gameobject
			Rigidbody2D r = (Rigidbody2D)tmp.GetComponent (typeof(Rigidbody2D));//obtengo el rigidbody2d
			if (r) {														//si es rigidbody
				float fuerzaX = intensidadExplosion / distancia;//me pierdo un poco por cancha
				float fuerzaY = intensidadExplosion / distancia;
				if (!(tmp.transform.position.x >= this.transform.position.x)) {//va para la derecha o izquierda
					fuerzaX = -intensidadExplosion;
				}
				r.AddForce (new Vector2 (fuerzaX, fuerzaY * 3));			//por el 3 multiplico el vector, el angulo de lanzamiento es 3
				int coefY = UnityEngine.Random.Range (300, 800);
				r.AddTorque (coefY);										//simulo rotacion del objeto
				if (tmp.transform.FindChild ("Fuego"))
					((ParticleSystem)tmp.transform.FindChild ("Fuego").GetComponent (typeof(ParticleSystem))).Play ();
			}
		} else if (other.gameObject.tag == "ObjetoExplotable") {							//movimiento de los objetos	
			if (other.gameObject.name == "Objeto")
				other.gameObject.SendMessage ("explotarObjeto");
		} else if (other.gameObject.tag == "Enemigo" || other.gameObject.tag == "EnemigoSprite") {						//movimiento de zombies		
			other.gameObject.SendMessage ("determinarSistema");//reacciona al fuego
		}
	}
}

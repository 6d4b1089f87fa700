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
			// Force becomes intensidadExplosion*10/d. With intensity 50 at 5 units, that is 100 on
			// x and 300 on y.
			float distancia = Vector2.Distance (this.transform.position, other.gameObject.transform.position) / 10;
			//la division por 10 es para acercar los numeros un poco
			GameObject objeto = other.gameObject;								//toma el objeto gameobject
			Rigidbody2D cuerpo = (Rigidbody2D)objeto.GetComponent (typeof(Rigidbody2D));//obtengo el rigidbody2d
			if (cuerpo) {														//si es rigidbody
				float fuerzaX = intensidadExplosion / distancia;//me pierdo un poco por cancha
				float fuerzaY = intensidadExplosion / distancia;
				// Objects left of the explosion are pushed left, and those at or right of it are
				// pushed right.
				if (!(objeto.transform.position.x >= this.transform.position.x)) {//va para la derecha o izquierda
					fuerzaX = -fuerzaX;
				}
				cuerpo.AddForce (new Vector2 (fuerzaX, fuerzaY * 3));			//por el 3 multiplico el vector, el angulo de lanzamiento es 3
				// The int Range excludes its maximum, so the spin is between 300 and 799.
				int torque = UnityEngine.Random.Range (300, 800);
				cuerpo.AddTorque (torque);										//simulo rotacion del objeto
				if (objeto.transform.FindChild ("Fuego"))
					((ParticleSystem)objeto.transform.FindChild ("Fuego").GetComponent (typeof(ParticleSystem))).Play ();
			}
		} else if (other.gameObject.tag == "ObjetoExplotable") {							//movimiento de los objetos	
			// Only exploding objects named "Objeto" receive explotarObjeto.
			if (other.gameObject.name == "Objeto")
				other.gameObject.SendMessage ("explotarObjeto");
		} else if (other.gameObject.tag == "Enemigo" || other.gameObject.tag == "EnemigoSprite") {						//movimiento de zombies		
			// Enemies react through their own determinarSistema.
			other.gameObject.SendMessage ("determinarSistema");//reacciona al fuego
		}
	}
}

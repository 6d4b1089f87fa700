using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


[Serializable]
public class ControladorMisil : MonoBehaviour
{

	//NAPALM
	public float velocidadMisil;							//velocidad con la que se mueve el misil
	public float smooth;									//valor para filtrar la rotacion
	public GameObject animacionExplosion;							//animacion que se mostrara al explotar			
	private GameObject explosion;										//particulas que saldran luego de la explosion
	private Vector3 posicionInicial;									//posicion de inicio
	[HideInInspector]
	public Vector3  objetivo;										//vector hacia donde se dirige el misil
	private float startTime;											//tiempo en el que se empieza a mover
	private float distancia;
	private bool triggered;

	public virtual void  Start ()
	{
		triggered = false;
		startTime = Time.time;								//tomo el tiempo del primer frame
		posicionInicial = this.transform.position;			//inicializo la variable
		// Distance is measured to the target with its y scaled by 3.
		distancia = Vector2.Distance (posicionInicial, new Vector2 (objetivo.x, objetivo.y * 3));
		//el 3 corresponde al angulo en el que se mueve el napalm
		explosion = this.transform.FindChild ("Explosion").gameObject;
		explosion.SetActive (false);
		if (PlayerPrefs.GetInt ("sonidos") == 1)
			audio.Play ();
	}

	public virtual void  OnTriggerEnter2D (Collider2D other)
	{
		// Explodes only once, on the first trigger with the Ground layer.
		if (!triggered && other.gameObject.layer == LayerMask.NameToLayer ("Ground")) {
			triggered = true;
			explosion.SetActive (true);							//actualizo la explosion
			ExplosionMisil ex = (ExplosionMisil)explosion.GetComponent (typeof(ExplosionMisil));	//tomo script
			ReproducirSonido.sonido (ex.sonidoExplosion, this.transform.position);		//hago sonar la explosion
			SpriteRenderer sr = (SpriteRenderer)GetComponent (typeof(SpriteRenderer));	//obtengo el spriterend

			// The sprite is hidden rather than destroyed so the destruir coroutine can still run
			// on this object.
			sr.enabled = false;													//apago misil
			GameObject animacion = (GameObject)Instantiate (animacionExplosion, this.transform.position, Quaternion.identity);	//pongo animacion
			// The explosion animation spawns at twice its prefab scale.
			animacion.transform.localScale = animacion.transform.localScale * 2;			//aumento la animacion
			//quemar
			GameObject fondo = GameObject.Find ("Foreground");					//destruyo el foreground en quema
			if (fondo != null)
				fondo.animation.Play ();

			Destroy (this.transform.FindChild ("Fuego").gameObject);
			StartCoroutine ("destruir");											//lo destruyo luego de 0.2 segundos

		}
	}

	/// <summary>
	/// Stops the missile sound and lets the foreground animation play for 0.2 s. It then stops that
	/// animation and removes the missile.
	/// </summary>
	public virtual IEnumerator destruir ()
	{
		audio.Stop ();
		yield return new WaitForSeconds(.2f);
		GameObject fondo = GameObject.Find ("Foreground");					//detengo la animacion del foreground
		if (fondo != null) 
			fondo.animation.Stop();

		Destroy (this.gameObject);

	}
}

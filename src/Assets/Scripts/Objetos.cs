/*
 * Obstacle behaviour in which the parent object is the unit that gets removed or deactivated. The
 * obstacle can show a fire effect, warn when Personaje comes near, drive left up to a speed cap,
 * and fly off when Personaje hits it while Itinerario.magia is megaPersonaje.
 */
using UnityEngine;
using System.Collections;

public class Objetos : MonoBehaviour {

    public bool conducir;
    public float velocidadMaxima = 5;
    public float aceleracion = 5000;

	public bool alertarCercania;
	public int distanciaAlerta = 50;

	public bool prendidoFuego;

	[HideInInspector]public int balasRecibidas;


    bool permitido;
	bool reverse;
	GameObject personaje;

	bool alertado;
	public void Awake(){
		personaje = GameObject.Find("Personaje");

		if(transform.FindChild("Fuego")){

			((ParticleSystem)transform.FindChild("Fuego").gameObject.GetComponent(typeof(ParticleSystem))).renderer.sortingLayerName = "Fuego";

			if(prendidoFuego)
				((ParticleSystem)transform.FindChild("Fuego").gameObject.GetComponent(typeof(ParticleSystem))).Play();
		}
	}

	IEnumerator reiniciarAlerta(){
		yield return new WaitForSeconds(1.0f);
		alertado = false;
	}
    // Update is called once per frame
    void  Update () {
		// An object that has been thrown above y 100 removes its whole parent.
		if(transform.position.y > 100)
			Destroy(transform.parent.gameObject);

		if(alertarCercania){
			float distance  =  Vector2.Distance(new Vector2(transform.position.x,transform.position.y), new Vector2(personaje.transform.position.x,personaje.transform.position.y));
			// alertado lets only one warning through per approach. It is cleared 1 s after the
			// player moves back beyond the range, and a distance of exactly 0 is ignored.
			if(distance < distanciaAlerta && distance > 0 && !alertado){
				alertado = true;
				Alerta alerta = new Alerta("warning : a " + gameObject.transform.parent.name + " is close",Color.red,5.0f,40);

			}else if(alertado && distance > distanciaAlerta){
				StartCoroutine("reiniciarAlerta");

			}

		}
	}

    void  FixedUpdate(){
        if (conducir)
            if (rigidbody2D.velocity.x > -velocidadMaxima)
                rigidbody2D.AddForce(new Vector2(-aceleracion, 0));
    }

	void Start () {
		permitido = true;
		reverse = false;
		balasRecibidas = 0;

	}

    void  OnCollisionEnter2D (Collision2D other){
        if (Itinerario.magia == "megaPersonaje" && other.gameObject.name == "Personaje" && permitido) {
            permitido = false;
            lanzarObjeto();
            // permitir allows the next launch after 0.3 s, so a burst of contacts produces only
            // one launch.
            StartCoroutine("permitir");
        }
    }

    public void  lanzarObjeto (){
		print ("hola");

		// The integer Random.Range leaves out its upper bound, so x is between 2500 and 3499.
		int x = Random.Range(2500,3500);
		int y = Random.Range(700,1200);
		int torque = Random.Range(700,1200);
		// In reverse mode the push goes left, with no lift and no spin.
		if(reverse){
			x = Random.Range(-2500,-3500);
			torque = 0;
			y = 0;
		}
			

		rigidbody2D.AddForce(new Vector2(x,y));
		rigidbody2D.AddTorque (torque);

	}

	IEnumerator permitir(){
		yield return new WaitForSeconds(0.3f);
		permitido = true;

	}

	public void destruccion(){
		Destroy(transform.parent.gameObject);
	}

	public void desactivar(){
		transform.parent.gameObject.SetActive(false);
	}

	public void activar(){
	
	}

 
}

using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ControladorPopupQuit : MonoBehaviour
{

	public AudioClip sonidoBoton;
	private GameObject texto;
	private bool activo;
	private GameObject camara;

	public virtual void  Awake ()
	{
		camara = GameObject.Find ("Main Camera");// te agarro la cam principal
		texto = this.transform.FindChild ("texto").gameObject;
	}

	public virtual void  Start ()
	{
		activo = true;
		texto.renderer.sortingLayerName = "superGUI";
		// Parented to the camera so the popup stays in view when the camera zooms.
		this.transform.parent = Camera.main.transform;		//lo pongo como hijo de la cam para que se acerque cuando ella lo hace
		((ControladorPresentacion)camara.GetComponent (typeof(ControladorPresentacion))).enabled = false;	//la desactivo para que no me mueva
	}

	public virtual void  Update ()
	{
		if (Input.touchCount == 1) {		//si solo es un touch
			// This local touch hides the bool field of the same name, so the field is read as
			// this.activo below.
			Touch activo = Input.GetTouch (0);							//toma el touch actual
			RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (activo.position), Vector2.zero);//lanzo un rayo
			if (hit.collider) {						//si colisiona con alguien
				GameObject go = hit.collider.gameObject;								//toma de quien se trata
				// Only a touch that has just begun counts, and only while no button bump is
				// running.
				if (activo.phase == TouchPhase.Began && this.activo) {//si el touch recien empieza
					string name = go.name;													//el nombre del boton apretado
					switch (name) {															//dependiendo del nombre
					case "quit":															//si es el quit
						StartCoroutine (this.boton (go, "quitGame"));
						//ejecuto la corrutina
						break;
					case "botonCerrar":												//si es el cerrar
						StartCoroutine (this.boton (go, "cerrarPopup"));					//ejecuto la corrutina y despues cierro el popup
						((ControladorPresentacion)camara.GetComponent (typeof(ControladorPresentacion))).enabled = true;
						break;
						
					}
				}
		
			}
		}
	}

	public virtual IEnumerator  boton (GameObject b, string corrutina)
	{
		ReproducirSonido.sonido (sonidoBoton, transform.position);
		// Presses are ignored during the 0.1 second bump; dividing by the same 1.2 restores the
		// size.
		activo = false;
		//el retardo tiene que darse desde el boton cerrar, no desde la interface
		//--esto hace que se frene el comportamiento anterior del popup
		b.transform.localScale *= 1.2f;										//lo hace mas grande y chico
		yield return new WaitForSeconds(0.1f);
		b.transform.localScale /= 1.2f;
		activo = true;
		// The name is looked up on this component, so it must match a method here.
		if (corrutina != string.Empty)
			StartCoroutine (corrutina);													//ejecuta el tipo de tarea
	}

	public virtual void  quitGame ()
	{
		Application.Quit ();								//salgo del juego
	}

	public virtual IEnumerator  cerrarPopup ()
	{
		
		// Playing the opening clip backwards from its end closes the popup.
		this.animation ["popupQuit"].speed = -1; 						//va en reversa
		this.animation ["popupQuit"].normalizedTime = 1.0f;			//empieza en el final
		this.animation.Play ("popupQuit");							//la animacion
		yield return new WaitForSeconds (1);
		Destroy (this.gameObject);							//me destruyo
		
	}

}

using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Level popup. escenario, stage and numero must be set before Start, since completarCampos fills
/// the texts from them.
/// </summary>
[Serializable]
public class ControladorPopupNiveles : MonoBehaviour
{
	
	//pasadas desde la clase menu
	[HideInInspector]
	public string escenario;
	[HideInInspector]
	public int stage;
	[HideInInspector]
	public int numero;

	private GameObject numeroPantalla;
	private GameObject scorePantalla;
	private GameObject tituloEscenario;
	private bool cerrado;
	public AudioClip sonidoBoton;
	private GameObject estrella1;
	private GameObject estrella2;
	private GameObject estrella3;
	private GameObject textoLoading;
	public AudioClip sonidoAbrir;
	private bool playApretado;

	public virtual void  Start ()
	{
		playApretado = false;
		textoLoading = transform.FindChild ("loadingLevel").gameObject;
		textoLoading.SetActive (false);
		ReproducirSonido.sonido (sonidoAbrir, transform.position);
		cerrado = false;										//para controlar el cerrando del popup
		numeroPantalla = GameObject.Find ("numeroPantalla");	//scriptgui
		scorePantalla = GameObject.Find ("scorePantalla");		//scriptgui
		tituloEscenario = GameObject.Find ("tituloEscenario");	//scriptgui
		estrella1 = this.transform.FindChild ("estrella1").gameObject;
		estrella2 = this.transform.FindChild ("estrella2").gameObject;
		estrella3 = this.transform.FindChild ("estrella3").gameObject;
		numeroPantalla.renderer.sortingLayerName = "gui";
		scorePantalla.renderer.sortingLayerName = "gui";
		tituloEscenario.renderer.sortingLayerName = "gui";

		completarCampos ();

	}

	public virtual void  Update ()
	{
		// Only single-finger touches count. Buttons react while the touch is Stationary, so a tap
		// with no stationary frame does nothing.
		if (Input.touchCount == 1) {		//si solo es un touch
			Touch activo = Input.GetTouch (0);							//toma el touch actual
			RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (activo.position), Vector2.zero);//lanzo un rayo
			if (hit.collider) {						//si colisiona con alguien
				GameObject go = hit.collider.gameObject;								//toma de quien se trata

				if (go.name == "botonCerrar") {											//pregunto si es el gameObject asociado al boton cerrar
					GameObject popupPlay = GameObject.FindGameObjectWithTag ("PopUpNiveles");//tomo el popup
					if (popupPlay != null && !cerrado) {								//si encontro el popup y no se apreto el boton cerrar aun
						if (activo.phase == TouchPhase.Began || activo.phase == TouchPhase.Ended) {
							//no hago nada
						} else if (activo.phase == TouchPhase.Stationary) {						//mientras el touch se mantiene quieto
							ReproducirSonido.sonido (sonidoBoton, transform.position);
							go.transform.localScale *= 1.2f;
							// cerrado blocks a second close and lets autoDestruccion remove the
							// popup.
							cerrado = true;													//si, se cerro el popup
							StartCoroutine ("animacionInversa", popupPlay);					//ejecuto la corrutina que lo cierra
						}
					}

				} else if (go.name == "botonPlay" && !playApretado) {											//pregunto si es el gameObject asociado al boton play
					if (activo.phase == TouchPhase.Stationary) {
						// playApretado stops a held touch from starting the load more than once.
						playApretado = true;
						ReproducirSonido.sonido (sonidoBoton, transform.position);
						go.transform.localScale *= 1.2f;
						cerrado = true;													//si, se cerro el popup
						StartCoroutine ("play", go);					//ejecuto la corrutina que carga el nivel
					}
				}
			}
		}

	}
	
	/// <summary>
	/// Restores the button scale after 0.1 s, hides the button 0.1 s later and shows the loading
	/// text. It then loads "Level_" + numero.
	/// </summary>
	public virtual IEnumerator  play (GameObject o)
	{
		yield return new WaitForSeconds(0.1f);
		o.transform.localScale /= 1.2f;
		yield return new WaitForSeconds(0.1f);
		o.SetActive (false);
		textoLoading.renderer.sortingLayerName = "gui";
		textoLoading.SetActive (true);
		String level = "Level_" + numero;
		// Any exception thrown by LoadLevel is caught and ignored.
		try {
			Application.LoadLevel (level);					
		} catch (Exception e) {
		}
	}

	public virtual void  completarCampos ()
	{
		((TextMesh)numeroPantalla.GetComponent (typeof(TextMesh))).text = "stage " + stage;
		((TextMesh)tituloEscenario.GetComponent (typeof(TextMesh))).text = escenario;
		((TextMesh)scorePantalla.GetComponent (typeof(TextMesh))).text = "Score : " + PlayerPrefs.GetInt ("puntaje_nivel_" + numero).ToString ();
		// Stars come from "nivel_<numero>" and the score from "puntaje_nivel_<numero>". A missing
		// key reads 0, which hides all stars and the score. A value above 3 matches no case, so
		// all three stars stay shown.
		int res = PlayerPrefs.GetInt ("nivel_" + numero);
		switch (res) {
		case 0://no esta jugado el nivel
			estrella1.SetActive (false);
			estrella2.SetActive (false);
			estrella3.SetActive (false);
			((TextMesh)scorePantalla.GetComponent (typeof(TextMesh))).text = string.Empty;
			break;
		case 1:
			estrella2.SetActive (false);
			estrella3.SetActive (false);
			break;
		case 2:
			estrella3.SetActive (false);
			break;
		case 3://corresponde al caso que ya esta jugado
			break;
		}

	}

	/// <summary>
	/// Plays the popup animation backwards from its end, 0.2 s after the close touch.
	/// </summary>
	public virtual IEnumerator  animacionInversa (GameObject o)
	{
		
		yield return new WaitForSeconds(0.2f);				//espera un poco previo a empezar
		o.animation ["nuevoPopup"].speed = -1; 						//va en reversa
		o.animation ["nuevoPopup"].normalizedTime = 1.0f;			//empieza en el final
		o.animation.Play ("nuevoPopup");							//la animacion

	}

	/// <summary>
	/// Only a closed popup destroys itself. Doing so also re-enables zoom and panning in
	/// ControladorTouch.
	/// </summary>
	public virtual void  autoDestruccion ()
	{
		if (cerrado) {
			Destroy (this.gameObject);						//me destruyo

			ControladorTouch.zoomAutorizado = true;
			ControladorTouch.desplazamientoAutorizado = true;
		}
	}

}

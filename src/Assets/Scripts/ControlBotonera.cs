using UnityEngine;
using System.Collections;

/// <summary>
/// Reads one-finger touches through a 2D raycast and dispatches on the name of the object hit.
/// activo blocks new presses while a press bounce runs.
/// </summary>
[System.Serializable]
public class ControlBotonera : MonoBehaviour
{
		public Sprite botonMusicaOn;
		public Sprite botonMusicaOff;
		public Sprite botonSonidosOn;
		public Sprite botonSonidosOff;
		public Sprite botonVibracionOn;
		public Sprite botonVibracionOff;
		public string urlFaceAndroid;
		public string urlRateAndroid;
		public AudioClip sonidoBoton;
		public GameObject popupQuit;
		public GameObject popupInfo;
		private bool activo;
		private GameObject camara;

		public void Awake ()
		{
				camara = GameObject.Find ("Main Camera");
				// determinarBotoneraDerecha runs in Awake so the sprites match the stored prefs
				// before the first frame.
				activo = true;
				determinarBotoneraDerecha ();
		}

		void Update ()
		{
				//TOUCH SOBRE TODA LA PANTALLA, BUSCA EL OBJETO TOCADO
				if (Input.touchCount == 1) {//Detección de apretón m suelto
						//SOLO SI HAY 1 TOUCH
						Touch touch = Input.GetTouch (0);//obtengo el dedo
									
						//RAYCAST CORRESPONDIENTE AL TOQUE DEL USUARIO
						RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (touch.position), Vector2.zero);
						// A Vector2.zero direction turns the raycast into a point test at the
						// touched world position.
						if (hit) {//si hay una colision
								GameObject gameObject = hit.collider.gameObject;//obtengo la referencia del gameobject  de la colision
                        
								//CASO DE DETERMINAR SI EL APRETON SE HIZO SOBRE EL BOTON

								if (touch.phase == TouchPhase.Began && activo == true) {
										// The dispatch is by GameObject name, so renaming a button
										// in the scene disconnects it without any error.
										switch (gameObject.name) {
							
										case "botonMusicaOn":	
												setearMusica (gameObject);
												break;

										case "botonVibracionOn":	
												setearVibracion (gameObject);
												break;

										case "botonSonidosOn":	
												setearSonido (gameObject);
												break;
												
										case "botonFace":
												StartCoroutine ("boton", gameObject);
												// Any exception from OpenURL is swallowed. The press
												// bounce has already started either way.
												try {
														Application.OpenURL (urlFaceAndroid);
												} catch (System.Exception) {

												}
												break;
										
										case "botonRate":
												StartCoroutine ("boton", gameObject);
												try {
														Application.OpenURL (urlRateAndroid);
												} catch (System.Exception) {
                            
												}
												break;

										case "botonHelp":
												StartCoroutine ("boton", gameObject);
												mostrarInfo ();
												break;
										}//fin switch BOTONES
								}     
						}//fin if si toco algo
				}//fin if touchcount==1
		
				//valido el apretado fisico del boton Atras
				if (Input.GetKeyDown (KeyCode.Escape)) {
						//si el escape se hizo sobre la pantalla de presentacion, instancio un panel popup
						if (ControladorPresentacion.nivel == "presentacion") {
								//verifico que no se este mostrando ningun popup
								GameObject[] popups = GameObject.FindGameObjectsWithTag ("popup");
								// A quit popup is created only when no object tagged "popup"
								// exists, so repeated Escape presses never stack popups.
								if (popups.Length == 0) {
										GameObject pantallaQuit = (GameObject)Instantiate (popupQuit, transform.position, transform.rotation);//muestro popup
								}
						} else if (ControladorPresentacion.nivel == "niveles") {
								//desactivo los niveles y vuelvo a la pantalla principal
								camara.animation ["play"].speed = -1;
								// This is the same reverse camera sequence as
								// BotonPresentacion.activar, but the controllers are disabled at
								// once instead of after 1 s.
								camara.animation ["play"].normalizedTime = 1;
								camara.animation.Play ("play");
								((ControladorNiveles)camara.GetComponent (typeof(ControladorNiveles))).enabled = false;
								((ControladorTouch)camara.GetComponent (typeof(ControladorTouch))).enabled = false;
						}
				}
		}
		
		/// <summary>
		/// Like the quit popup, the info popup is created only when nothing tagged "popup" is
		/// showing.
		/// </summary>
		public void mostrarInfo ()
		{
				//verifico que no se este mostrando ningun popup
				GameObject popupActual = GameObject.FindGameObjectWithTag ("popup");
				if (popupActual == null) {
						GameObject pantallaInfo = (GameObject)Instantiate (popupInfo, transform.position, transform.rotation);//muestro popup
				}
		}
		
		/// <summary>
		/// Plays the sound, blocks presses for 0.1 s, and scales ×1.2 then ÷1.2, so the button
		/// returns to its original size.
		/// </summary>
		public System.Collections.IEnumerator boton (GameObject b)
		{
				ReproducirSonido.sonido (sonidoBoton, transform.position);
				activo = false;
				b.transform.localScale = b.transform.localScale * 1.2f;
				yield return new WaitForSeconds (0.1f);//segundos
				b.transform.localScale = b.transform.localScale / 1.2f;
				activo = true;
		
		}


		/// <summary>
		/// Missing keys default to 1 (enabled). Only the Off sprites are assigned here, so the
		/// scene objects must start with their On sprites. The objects keep their "...On" names
		/// whatever sprite they show.
		/// </summary>
		public void determinarBotoneraDerecha ()
		{
				//si no tengo las preferencias creadas, las inicializo en 1 (todo habilitado)
				if (PlayerPrefs.HasKey ("musica") == false)
						PlayerPrefs.SetInt ("musica", 1);
				if (PlayerPrefs.HasKey ("sonidos") == false)
						PlayerPrefs.SetInt ("sonidos", 1);
				if (PlayerPrefs.HasKey ("vibracion") == false)
						PlayerPrefs.SetInt ("vibracion", 1);
       
				GameObject boton = GameObject.Find ("botonMusicaOn");
				if (PlayerPrefs.GetInt ("musica") == 0)
						((SpriteRenderer)boton.GetComponent (typeof(SpriteRenderer))).sprite = botonMusicaOff;

				GameObject boton1 = GameObject.Find ("botonSonidosOn");
				if (PlayerPrefs.GetInt ("sonidos") == 0)
						((SpriteRenderer)boton1.GetComponent (typeof(SpriteRenderer))).sprite = botonSonidosOff;

				GameObject boton2 = GameObject.Find ("botonVibracionOn");
				if (PlayerPrefs.GetInt ("vibracion") == 0)
						((SpriteRenderer)boton2.GetComponent (typeof(SpriteRenderer))).sprite = botonVibracionOff;

		}
		
		/// <summary>
		/// Toggles the stored flag. Any value other than 1 counts as off and is written back as 1.
		/// </summary>
		public void setearSonido (GameObject o)
		{
				StartCoroutine ("boton", o);//animo el boton pulsado
				if (PlayerPrefs.GetInt ("sonidos") == 1) {
						PlayerPrefs.SetInt ("sonidos", 0);//seteo off en los sonidos
						((SpriteRenderer)o.GetComponent (typeof(SpriteRenderer))).sprite = botonSonidosOff;//seteo sprite off
				} else {
						PlayerPrefs.SetInt ("sonidos", 1);//seteo on en los sonidos
						((SpriteRenderer)o.GetComponent (typeof(SpriteRenderer))).sprite = botonSonidosOn;//seteo sprite on
				}
		}

		/// <summary>
		/// The stored "musica" value decides the branch but is not written here; only
		/// ReproducirMusica.reproducirMusica and the sprite change.
		/// </summary>
		public void setearMusica (GameObject o)
		{
				StartCoroutine ("boton", o);//animo el boton pulsado

				if (PlayerPrefs.GetInt ("musica") == 1) {
						ReproducirMusica.reproducirMusica = false;

						((SpriteRenderer)o.GetComponent (typeof(SpriteRenderer))).sprite = botonMusicaOff;
				} else {
						ReproducirMusica.reproducirMusica = true;
						((SpriteRenderer)o.GetComponent (typeof(SpriteRenderer))).sprite = botonMusicaOn;
				}
		}

		public void setearVibracion (GameObject o)
		{
				StartCoroutine ("boton", o);//animo el boton pulsado	

				if (PlayerPrefs.GetInt ("vibracion") == 1) {
						PlayerPrefs.SetInt ("vibracion", 0);//seteo off en la vibracion
						((SpriteRenderer)o.GetComponent (typeof(SpriteRenderer))).sprite = botonVibracionOff;//seteo sprite off
				} else {
						PlayerPrefs.SetInt ("vibracion", 1);//seteo on en la vibracion
						((SpriteRenderer)o.GetComponent (typeof(SpriteRenderer))).sprite = botonVibracionOn;//seteo sprite on
				}
		}//fin funcion

}//fin clase

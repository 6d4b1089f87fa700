using UnityEngine;
using System.Collections;

/// <summary>
/// Info popup with child pages "1", "2", "3" and the nextInfo/prevInfo buttons, shown one page at a
/// time.
/// </summary>
[System.Serializable]
public class ControladorInfo : MonoBehaviour
{
		public AudioClip sonido;
		private int paginaActual;
		private GameObject paginaUno;
		private GameObject paginaDos;
		private GameObject paginaTres;
		private GameObject next;
		private GameObject prev;


		public void Awake ()
		{
				paginaUno = transform.FindChild ("1").gameObject;
				paginaDos = transform.FindChild ("2").gameObject;
				paginaTres = transform.FindChild ("3").gameObject;
				next = transform.FindChild ("nextInfo").gameObject;
				prev = transform.FindChild ("prevInfo").gameObject;
				// All pages start hidden. Update shows the page that matches paginaActual.
				desactivarPaginas ();

		}

		public void desactivarPaginas ()
		{
				paginaUno.SetActive (false);
				paginaDos.SetActive (false);
				paginaTres.SetActive (false);
		}

		public void Start ()
		{
				paginaActual = 1;
				// Parented to the camera so the popup moves with it. Local x and y are reset to 0
				// and z is kept.
				transform.parent = GameObject.Find ("Main Camera").transform;
				transform.localPosition = new Vector3 (0, 0, transform.localPosition.z);
		}

		void Update ()
		{
				//TOUCH SOBRE TODA LA PANTALLA, BUSCA EL OBJETO TOCADO

				if (Input.touchCount == 1) {//Detección de apretón m suelto
						//SOLO SI HAY 1 TOUCH
						Touch touch = Input.GetTouch (0);//obtengo el dedo
					
						//RAYCAST CORRESPONDIENTE AL TOQUE DEL USUARIO
						RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (touch.position), Vector2.zero);
						if (hit) {//si hay una colision
								GameObject gameObject = hit.collider.gameObject;//obtengo la referencia del gameobject  de la colision

								//CASO DE DETERMINAR SI EL APRETON SE HIZO SOBRE EL BOTON
								if (touch.phase == TouchPhase.Began) {
										switch (gameObject.name) {
									 
										case "cerrarInfo":
												StartCoroutine (Boton (gameObject));
												StartCoroutine ("cerrarInfo");
												break;

										case "nextInfo":
												// next and prev only change the index and hide every
												// page. The switch below shows the right page in the
												// same frame.
												paginaActual++;
												desactivarPaginas ();
												StartCoroutine (Boton (gameObject));
												break;

										case "prevInfo":
												paginaActual--;
												desactivarPaginas ();
												StartCoroutine (Boton (gameObject));
												break;
										}//fin switch BOTONES
								}     
						}//fin if si toco algo
				}//fin if touchcount==1
			
				//muestro la pagina correspondiente y los botones de navegacion correspondientes
				switch (paginaActual) {
				// activarBotones re-enables both buttons every frame, so these checks alone keep
				// prev hidden on page 1 and next hidden on page 3. An out-of-range index is reset
				// to 1 in default, with no page shown until the next frame.
				case 1:
						if (paginaUno.activeInHierarchy == false)
								paginaUno.SetActive (true);
						activarBotones ();
						//desactivo los botones no validos
						if (prev.activeInHierarchy == true)
								prev.SetActive (false);
						break;

				case 2:
						if (paginaDos.activeInHierarchy == false)
								paginaDos.SetActive (true);
						activarBotones ();
						break;

				case 3:
						if (paginaTres.activeInHierarchy == false)
								paginaTres.SetActive (true);
						activarBotones ();
						//desactivo los botones no validos
						if (next.activeInHierarchy == true)
								next.SetActive (false);
						break;

				default:
						paginaActual = 1;
						break;
				}//fin switch pagina actual
		}//fin update
		
		
		public void activarBotones () 
		{
				next.SetActive (true);
				prev.SetActive (true);
		}
		
		public System.Collections.IEnumerator Boton (GameObject o)
		{
				ReproducirSonido.sonido (sonido, transform.position);
				// The bounce runs only at timeScale 1. With timeScale 0, WaitForSeconds would
				// never finish and the button would stay enlarged.
				if (Time.timeScale == 1) {
						o.transform.localScale = o.transform.localScale * 1.2f;
						yield return new WaitForSeconds (0.1f);//segundos
						o.transform.localScale = o.transform.localScale / 1.2f;
				}
		}
		
		/// <summary>
		/// When running, it plays "info" backwards and waits 1 s before destroying. When paused, it
		/// moves the pause screen back to local y 2, shows ads, and destroys at once.
		/// </summary>
		public System.Collections.IEnumerator cerrarInfo () 
		{
				if (Time.timeScale == 1) {
						yield return new WaitForSeconds (0.1f);//segundos
						animation ["info"].speed = -1;
						animation ["info"].normalizedTime = 1;
						animation.Play ("info");
						yield return new WaitForSeconds (1f);//segundos
				} else {
						GameObject p = GameObject.Find ("PantallaPausa(Clone)");
						if (p != null) {//si esta pausado lo reactivo
								p.transform.localPosition = new Vector3 (p.transform.localPosition.x, 2, p.transform.localPosition.z);
								AdvertisementHandler.ShowAds ();
						}
				}
				Destroy (gameObject);
		}
		
}//fin clase

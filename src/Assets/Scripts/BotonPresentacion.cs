using UnityEngine;
using System.Collections;

[System.Serializable]
public class BotonPresentacion : MonoBehaviour
{

		private GameObject botonSubir;		
		private bool activo;
		private GameObject camara;

		public void Awake ()
		{
				camara = GameObject.Find ("Main Camera");
				botonSubir = GameObject.Find ("botonSubir");
		}

		void Start ()
		{
				botonSubir.SetActive (false);
				activo = false;
		}

		/// <summary>
		/// Clears activo first so Update cannot restart this while it runs. The ×1.2 then ÷1.2
		/// leaves the scale where it was (1 → 1.2 → 1). Setting speed -1 and normalizedTime 1 plays
		/// "play" backwards from its last frame. The controllers are disabled only after the 1 s
		/// wait.
		/// </summary>
		public System.Collections.IEnumerator activar ()
		{
				activo = false;
				botonSubir.transform.localScale = botonSubir.transform.localScale * 1.2f;
				yield return new WaitForSeconds (0.2f);//segundos
				botonSubir.transform.localScale = botonSubir.transform.localScale / 1.2f;
				camara.animation ["play"].speed = -1;
				camara.animation ["play"].normalizedTime = 1;
				camara.animation.Play ("play");
				yield return new WaitForSeconds (1f);//segundos
				((ControladorNiveles)camara.GetComponent (typeof(ControladorNiveles))).enabled = false;
				((ControladorTouch)camara.GetComponent (typeof(ControladorTouch))).enabled = false;
		
		}


		void Update ()
		{
				if (Input.touchCount == 1) {
						Touch touch = Input.GetTouch (0);
						// activo is true only while the button is shown in the "niveles" screen.
						if (touch.phase == TouchPhase.Ended && botonSubir.guiTexture.HitTest (touch.position) && activo == true) {//todos los apretones deben ser luego de que termino de mostrar el nivel (mientras se mueve no hay apretones)
								//verifica que no se esta mostrando ningun popup (una segunda vez vuelve a generar el menu (cuando se apreta rapido la primera vez no se alcanza a desactivar y despues aparece el popup))
								GameObject popup = GameObject.FindGameObjectWithTag ("PopUpNiveles");
								if (popup == null) {
										StartCoroutine ("activar");//inicio la rut
								}
						}
				}
		
				// Visibility follows ControladorPresentacion.nivel every frame. activo is set to
				// true only when the button goes from hidden to shown, so once activar clears it,
				// it stays false until the button is hidden and shown again.
				if (ControladorPresentacion.nivel == "niveles") {
						if (botonSubir.activeInHierarchy == false) {
								botonSubir.SetActive (true);
								activo = true;
						}
				} else {
						if (botonSubir.activeInHierarchy == true) {
								botonSubir.SetActive (false);
								activo = false;
						}
				}
		}
}//fin clase

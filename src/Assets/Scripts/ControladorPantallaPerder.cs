/*
 * Shows a game-over overlay pinned to the camera, slows time almost to a stop while its intro
 * animation plays, and then asks StartAppHandler for an interstitial ad. Touches are hit-tested
 * against 2D colliders. The again button replays the animation backwards, and quit and retry dim
 * when pressed and load a scene when released. The reverse flag links the touch handler to
 * setearTiempo and setearTiempoNormal, which choose between freezing time after the forward pass
 * and resuming play after the backward one.
 */
using UnityEngine;
using System.Collections;

public class ControladorPantallaPerder : MonoBehaviour {
	
	[HideInInspector]
	public bool botones;
	bool reverse;
	GameObject gui;
	GameObject progreso;
	ControlGUI guiControl;
	bool triggered;
	GameObject botonera;
	GameObject again;
	
	public virtual void Awake()
	{
		// Looked up before the button panel is deactivated, because GameObject.Find only returns
		// active objects.
		again = GameObject.Find("again");
		botones = false;
		botonera = transform.FindChild("Botones").gameObject;
		botonera.SetActive(false);
		
		transform.parent = GameObject.Find("Main Camera").transform;
		transform.localPosition = new Vector3(0, 0, 0);
	}
	
	public virtual void Start()
	{
		// With zero lives the again button is hidden, so the reverse path cannot start.
		if (Itinerario.cantidadVidas == 0) {
			again.SetActive(false);
		}
		GameObject tutorial = GameObject.FindGameObjectWithTag("Tutorial");
		if (tutorial != null) {
			Destroy(tutorial);
			StopAllCoroutines();
		}
		triggered = false;
		guiControl = new ControlGUI();
		guiControl.ocultar();
		reverse = false;
		// Scales with camera zoom relative to a size of 6.5; for example, an orthographic size of
		// 13 doubles the overlay.
		transform.localScale *= GameObject.Find("Main Camera").camera.orthographicSize/6.5f;
		
		// Time scale 0.0001 with speed 5000 plays the animation at half real-time speed while
		// gameplay barely moves. The wait of length*0.0001 scaled seconds lasts about length real
		// seconds.
		Time.timeScale = 0.0001f;
		animation["pantallaPerder"].speed = 5000;
		animation.Play("pantallaPerder");
		StartCoroutine("mostrarIntersticial", animation["pantallaPerder"].length*Time.timeScale);
	}
	
	public virtual IEnumerator mostrarIntersticial(float espera) {
		yield return new WaitForSeconds(espera);
		StartAppHandler.mostrarIntersticial();
	}
	
	public virtual void Update () {
		foreach( Touch t in Input.touches ) {
			RaycastHit2D hit = new RaycastHit2D();
			hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(t.position), Vector2.zero);
			
			// Only single-finger presses count; a raycast with a zero direction just tests the
			// point under the finger.
			if(t.phase == TouchPhase.Began && Input.touches.Length == 1) {
				if(hit.collider) {//hit es un objeto, sino no lo es
					if(hit.collider.name == "again") {
						// triggered makes this one-shot. Playback starts from the end with
						// negative speed, so the intro runs backwards at the same slowed rate.
						if(!triggered && !botones) {
							triggered = true;
							reverse = true;
							Time.timeScale = 0.0001f;
							animation["pantallaPerder"].speed = -5000;
							animation["pantallaPerder"].normalizedTime = 1;
							animation.Play("pantallaPerder");
							AdvertisementHandler.HideAds();
							hit.collider.gameObject.SetActive(false);
						}
					}else if(hit.collider.name == "botonQuit") {
						// Dims the pressed button to 20% alpha as feedback; the release branch
						// restores full alpha before leaving.
						float alpha = 0.2f;
						Color color = hit.collider.gameObject.renderer.material.color;
						color.a = alpha;
						hit.collider.gameObject.renderer.material.color = color;
					}else if(hit.collider.name == "botonRetry") {
						float alpha = 0.2f;
						Color color = hit.collider.gameObject.renderer.material.color;
						color.a = alpha;
						hit.collider.gameObject.renderer.material.color = color;
					}
				}
			}else if(t.phase == TouchPhase.Ended && Input.touches.Length == 1 && hit.collider) {
				if( hit.collider.name == "botonQuit") {
					float alpha = 1;
					Color color = hit.collider.gameObject.renderer.material.color;
					color.a = alpha;
					hit.collider.gameObject.renderer.material.color = color;
					// Time scale is restored before the menu scene loads because it carries across
					// scene loads.
					Time.timeScale = 1;
					Application.LoadLevel("Presentacion");
				}else if( hit.collider.name == "botonRetry"){
					float alpha = 1;
					Color color = hit.collider.gameObject.renderer.material.color;
					color.a = alpha;
					hit.collider.gameObject.renderer.material.color = color;
					Application.LoadLevel(Application.loadedLevel);
				}
			}
		}
	}
	
	public virtual void setearTiempoNormal() {
		// Acts only after the again button set reverse. In tutorial mode it reloads the scene;
		// otherwise it unfreezes time, removes the overlay, respawns Personaje and shows the GUI.
		// Destroy takes effect at the end of the frame, so the lines after it still run.
		if (reverse) {
			if (Itinerario.mostrarTutorial) {
				Application.LoadLevel(Application.loadedLevel);
			}else{
			Time.timeScale = 1;
			Destroy(gameObject);
			GameObject personaje = GameObject.Find("Personaje");
			personaje.SendMessage("spawn");
			guiControl.mostrar();
			}
		}
	}
	
	public virtual void setearTiempo() {
		// Freezes time fully only after the forward pass, never while reversing.
		if(reverse == false) Time.timeScale = 0;
	}
	
	public virtual void mostrarBotones() {
		if(botones) {
			botonera.SetActive(true);
		}
	}
	
}

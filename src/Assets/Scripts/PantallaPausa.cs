using UnityEngine;

/// <summary>
/// Pause menu overlay. Touch presses are hit-tested by collider name: resume, retry and quit go to
/// the Pausa component found on botonPausa, and the other buttons toggle sound, music and
/// vibration, open external links, share, or show an info popup. setearTiempo and setearTiempoCero
/// use the static Pausa.reverse flag to decide between removing the screen with time restored and
/// freezing time with an interstitial request.
/// </summary>
public class PantallaPausa : MonoBehaviour {
	
	public AudioClip botonesPausa;
	public GameObject popupInfo;
	bool reverse;
	Pausa pausa;
	
	public  Sprite botonSonidosOff;
	public  Sprite botonSonidosOn;
	public  Sprite botonVibracionOff;
	public  Sprite botonVibracionOn;
	public  Sprite botonMusicaOff;
	public  Sprite botonMusicaOn;
	
	bool triggered;
	
	public virtual void sonido() {
		ReproducirSonido.sonido(botonesPausa, transform.position);
	}
	
	public virtual void Start()
	{
		triggered = false;
		transform.localScale *= GameObject.Find("Main Camera").camera.orthographicSize/6.5f;
		reverse = false;
		// Requires an object named botonPausa that carries Pausa; the resume, retry and quit
		// handlers depend on it.
		pausa = (Pausa)GameObject.Find("botonPausa").GetComponent(typeof(Pausa));
		
		// PlayerPrefs.GetInt returns 0 for a missing key, so an unset preference shows the off
		// sprite.
		if(PlayerPrefs.GetInt("sonidos") == 0) ((SpriteRenderer)GameObject.Find("sonidosPausa").GetComponent(typeof(SpriteRenderer))).sprite = botonSonidosOff;
		if(PlayerPrefs.GetInt("musica") == 0) ((SpriteRenderer)GameObject.Find("musicaPausa").GetComponent(typeof(SpriteRenderer))).sprite = botonMusicaOff;
		if(PlayerPrefs.GetInt("vibracion") == 0) ((SpriteRenderer)GameObject.Find("vibracionPausa").GetComponent(typeof(SpriteRenderer))).sprite = botonVibracionOff;
	}
	
	public virtual void mostrarIntersticial() {
		StartAppHandler.mostrarIntersticial();
	}
	
	public virtual void setearTiempo() {
		if(Pausa.reverse == true) {
			Time.timeScale = 1;
			Pausa.reverse = false;
			pausa.destroyNuevaPantalla();
		}
	}
	
	public virtual void Update () {
		foreach( Touch t in Input.touches ) {
			RaycastHit2D hit = new RaycastHit2D();
			hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(t.position), Vector2.zero);
			
			// Unlike the game-over screen, this does not check the touch count, so each finger
			// that lands on a button is handled.
			if( t.phase == TouchPhase.Began && hit.collider)  {
				if(hit.collider.name == "botonResume"){
					// triggered lets only one of resume, retry or quit run, and only once; the
					// toggles have no such guard.
					if(!triggered) {
						// The near-zero scale keeps slowed playback running until Pausa.reverse
						// makes setearTiempo restore normal time.
						Time.timeScale = 0.0001f;
						pausa.unsetPausa();
						AdvertisementHandler.HideAds();
						triggered = true;
					}
				}else if(hit.collider.name == "botonRetry"){
					if(!triggered) {
						pausa.retry();
						Time.timeScale = 0.0001f;
						triggered = true;
					}
				}else if(hit.collider.name == "botonQuit") {
					if(!triggered) {
						pausa.quit();
						triggered = true;
					}
				}else if(hit.collider.name == "musicaPausa") {
					setearMusica();
				}else if(hit.collider.name == "sonidosPausa") {
					setearSonido();
				}else if(hit.collider.name == "vibracionPausa") {
					setearVibracion();
				}else if(hit.collider.name == "botonFace") {
					// Exceptions from opening the link are swallowed, so a failure only means
					// nothing opens.
					try {
						Application.OpenURL("fb://profile/000000000000000");
					}
					catch(System.Exception e) {
					
					}
				}else if(hit.collider.name == "botonInfo") {
					mostrarInfo();
				}else if(hit.collider.name == "botonShare") {
					StartCoroutine(ShareHandler.share());
				}else if(hit.collider.name == "botonRate") {
					try {
						Application.OpenURL("market://details?id=com.meldaDor.ZombieDread");
					}
					catch(System.Exception e) {
					
					}
				}
			}
		}
	}
	
	public virtual void mostrarInfo() {
		GameObject info = GameObject.FindGameObjectWithTag("popup");
		// Only one popup may exist: a tagged popup already present blocks a new one.
		if(info == null){
			AdvertisementHandler.HideAds();
			GameObject ventanaInfo = (GameObject)Instantiate(popupInfo, transform.position, transform.rotation);
			ventanaInfo.transform.localScale *= 1.3f;
			// The instance keeps its scale change but loses its Animation component.
			Destroy((Animation)ventanaInfo.GetComponent(typeof(Animation)));
			// Moves this screen to y = -50 so the popup sits alone in view.
			transform.localPosition = new Vector3(transform.localPosition.x, -50, transform.localPosition.z);
		}
	}
		
	public virtual void setearSonido() {
		// Any value other than 1 counts as off, so the toggle then stores 1.
		if(PlayerPrefs.GetInt("sonidos") == 1) {
			PlayerPrefs.SetInt("sonidos", 0);
			((SpriteRenderer)GameObject.Find("sonidosPausa").GetComponent(typeof(SpriteRenderer))).sprite = botonSonidosOff;
		}
		else {
			PlayerPrefs.SetInt("sonidos", 1);
			((SpriteRenderer)GameObject.Find("sonidosPausa").GetComponent(typeof(SpriteRenderer))).sprite = botonSonidosOn;
		}
	}
		
	public virtual void setearMusica() {
		// Music goes through ReproducirMusica.reproducirMusica instead of writing the musica key
		// here; the branch still chooses by the stored musica value.
		if(PlayerPrefs.GetInt("musica") == 1) {
			ReproducirMusica.reproducirMusica = false;
			((SpriteRenderer)GameObject.Find("musicaPausa").GetComponent(typeof(SpriteRenderer))).sprite = botonMusicaOff;
		}
		else {
			ReproducirMusica.reproducirMusica = true;
			((SpriteRenderer)GameObject.Find("musicaPausa").GetComponent(typeof(SpriteRenderer))).sprite = botonMusicaOn;
		}
	}
	
	public virtual void setearVibracion() {
		if(PlayerPrefs.GetInt("vibracion") == 1) {
			PlayerPrefs.SetInt("vibracion", 0);
			((SpriteRenderer)GameObject.Find("vibracionPausa").GetComponent(typeof(SpriteRenderer))).sprite = botonVibracionOff;
		}
		else {
			PlayerPrefs.SetInt("vibracion", 1);
			((SpriteRenderer)GameObject.Find("vibracionPausa").GetComponent(typeof(SpriteRenderer))).sprite = botonVibracionOn;
		}
	}
	
	public virtual void setearTiempoCero() {
		// While not reversing, it starts mostrarIntersticial by name and freezes time.
		if(Pausa.reverse != true) {
			StartCoroutine("mostrarIntersticial");
			Time.timeScale = 0;
		}
	}
	
}

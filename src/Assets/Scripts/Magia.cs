using UnityEngine;

/// <summary>
/// Picks a random magic prefab and, when Personaje first enters the trigger, shows its title in a
/// slowed-down presentation with the camera stopped. destruir then spawns the chosen prefab, hands
/// movement back to the camera and removes this object.
/// </summary>
public class Magia : MonoBehaviour {
	
	public GameObject[] magia;
	
	GameObject camara;
	public AudioClip sonidoTitulo;
	GameObject presentacionMagia;
	ControlGUI gui;
	GameObject magiaAleatoria;
	bool triggered;
	GameObject titulo;
	
	public virtual void Start()
	{	
		// The upper bound is exclusive, so any index in the array can be drawn; an empty magia
		// array makes the next line throw.
		int rand = Random.Range(0, magia.Length);
		magiaAleatoria = magia[rand];
		titulo = GameObject.Find("tituloMagia");
		((TextMesh)titulo.GetComponent(typeof(TextMesh))).text = ((OpcionesMagia)magiaAleatoria.GetComponent(typeof(OpcionesMagia))).tituloMagia;
		// Overwrites the public sonidoTitulo with the sound of the chosen prefab.
		sonidoTitulo = ((OpcionesMagia)magiaAleatoria.GetComponent(typeof(OpcionesMagia))).sonidoTitulo;
		camara = GameObject.Find("Main Camera");
		presentacionMagia = transform.FindChild("PresentacionMagia").gameObject;
		triggered = false;
		presentacionMagia.SetActive(false);
		gui = new ControlGUI();
	}
	
	public virtual void OnTriggerEnter2D(Collider2D other) {
		if(other.name == "Personaje" && !triggered) {
			triggered = true;
			empezarPresentacion();
		}
	}
	
	public virtual void destruir() {
		GameObject magia = (GameObject)Instantiate(magiaAleatoria);
		gui.mostrar();
		((ControladorCamara)camara.GetComponent(typeof(ControladorCamara))).moverse = true;
		// Removed after a one-second delay rather than at once.
		Destroy(gameObject, 1);
	}
	
	public virtual void empezarPresentacion() {
		gui.ocultar();
		// Sound plays only when the stored sonidos preference is exactly 1.
		if(PlayerPrefs.GetInt("sonidos") == 1)audio.Play();
		((ControladorCamara)camara.GetComponent(typeof(ControladorCamara))).moverse = false;
		// At scale 0.03, the speed-5 presentation runs at 0.15 of real-time speed.
		Time.timeScale = 0.03f;
		presentacionMagia.SetActive(true);
		presentacionMagia.animation["presentacionMagia"].speed  = 5 ;
		presentacionMagia.animation.Play("presentacionMagia");
	}
	
	public virtual void animarSigno() {
		animation["signoInterrogacion"].speed  = 10 ;
		animation.Play("signoInterrogacion");
	}
	
}

using System;
using UnityEngine;

[Serializable]
public class Pausa : MonoBehaviour
{
	//Pausa el juego
	
	public GameObject pantallaPausa;
	/// <summary>
	/// Static, so the value survives scene loads. Start resets only reverse.
	/// </summary>
	[NonSerialized]
	public static bool pausado = false;
	[NonSerialized]
	public static bool reverse = false;
	
	//referencias a gameobjects
	private GameObject nuevaPantalla;
	private ControlGUI gui;
	private ControladorCamara controladorCamara;

	public virtual void  Start ()
	{
		reverse = false;
		gui = new ControlGUI ();								//el script que maneja gui	
		controladorCamara = (ControladorCamara)GameObject.Find ("Main Camera").GetComponent (typeof(ControladorCamara));
	}

	public virtual void  Update ()
	{
		// Works only at time scale 1. setPausa drops the scale to 0.0001, so these inputs cannot
		// pause twice.
		if (Input.touches.Length == 1)//un toque
			//si el toque es en el btn pausa y no hay nada mas de timescale en 1(por si hizo otro pause igual)
			if (guiTexture.HitTest (Input.GetTouch (0).position) && Time.timeScale == 1)
				this.pausar ();
		if (Input.GetKey (KeyCode.Escape) && Time.timeScale == 1)
			this.pausar ();
	}

	/// <summary>
	/// Toggles pause only while the camera is moving.
	/// </summary>
	public virtual void  pausar ()
	{
		if(controladorCamara!=null)//control de error
		if (controladorCamara.moverse)//mientras que la camara no se mueva no me dejes pausar
			if (!pausado) {//si no esta pausado
				this.setPausa ();
			} else //si si esta pausado
				this.unsetPausa ();
	}

	public virtual void  setPausa ()
	{
		//desaparezco la gui
		gui.ocultar ();

		// Spawned at the camera, pushed to z -22, then parented to the camera and raised to local
		// y 2.
		nuevaPantalla = (GameObject)Instantiate (pantallaPausa, Camera.main.transform.position, Quaternion.identity);
		nuevaPantalla.transform.position = new Vector3(nuevaPantalla.transform.position.x,
		                                               nuevaPantalla.transform.position.y,-22);//hago un offset para q este lejos de la camara
		nuevaPantalla.transform.parent = Camera.main.transform;//la seteo como hija de la cam
		nuevaPantalla.transform.localPosition = new Vector3(nuevaPantalla.transform.localPosition.x,
		                                               2,nuevaPantalla.transform.localPosition.z);//hago un offset para q esté arriba
		nuevaPantalla.animation ["pantallaPausa"].speed = 20000;//lo hago rapido				
		nuevaPantalla.animation.Play ("pantallaPausa");//la animacion
		// Time is slowed rather than stopped. With the animation speed of 20000, the effective
		// rate is 20000 × 0.0001 = 2.
		Time.timeScale = 0.0001f;//desactivo el timescale ( ya que usa el Time clase para la animacion no me la afecta esto)
		pausado = true;
	}

	public virtual void  unsetPausa ()
	{
		// Plays the pause screen animation backwards from its end. Time scale stays at 0.0001
		// here.
		reverse = true;
		nuevaPantalla.animation ["pantallaPausa"].speed = -20000; //velocidad negativa para q vaya pa atras

		nuevaPantalla.animation ["pantallaPausa"].normalizedTime = 1.0f;//empezar en el final
		nuevaPantalla.animation.Play ("pantallaPausa");

		pausado = false;
		//aviso de que se reanudó esto lo hace el boton resume en este caso
	}

	/// <summary>
	/// Does nothing if no pause screen exists. Otherwise it shows the GUI again before removing the
	/// screen.
	/// </summary>
	public virtual void  destroyNuevaPantalla ()
	{
		if (nuevaPantalla) {
			gui.mostrar ();//aparece la gui
			Destroy (nuevaPantalla);						//destruyo pantalla NEW
		}
	}



	/// <summary>
	/// Hides the pause buttons and shows "loading..." before reloading the current scene.
	/// </summary>
	public virtual void  retry ()							//carga de nuevo la escena
	{
		//busco botones
		GameObject boton1 = GameObject.Find ("botonQuit");
		GameObject boton2 = GameObject.Find ("botonRetry");
		GameObject boton3 = GameObject.Find ("botonResume");
		GameObject controlAudio = GameObject.Find ("controlesAudio");
		GameObject extra = GameObject.Find ("controlesExtra");
		boton1.SetActive (false);
		boton2.SetActive (false);
		boton3.SetActive (false);
		controlAudio.SetActive (false);
		extra.SetActive (false);
		GameObject pausa = GameObject.Find ("loadingPausa");
		((TextMesh)pausa.GetComponent (typeof(TextMesh))).text = "loading...";

		//destruyo el popup
		if (nuevaPantalla)
			Destroy (nuevaPantalla, 2);

		// pausado is static. If it were not cleared, the reloaded scene would treat the game as
		// paused.
		pausado = false;										//importante desactivar esta variable
		Application.LoadLevel (Application.loadedLevel);

	}

	public virtual void  quit ()							//sale para el menu principal
	{
		//busco botones
		GameObject boton1 = GameObject.Find ("botonQuit");
		GameObject boton2 = GameObject.Find ("botonRetry");
		GameObject boton3 = GameObject.Find ("botonResume");
		GameObject controlAudio = GameObject.Find ("controlesAudio");
		GameObject extra = GameObject.Find ("controlesExtra");
		boton1.SetActive (false);
		boton2.SetActive (false);
		boton3.SetActive (false);
		controlAudio.SetActive (false);
		extra.SetActive (false);
		GameObject pausa = GameObject.Find ("loadingPausa");
		((TextMesh)pausa.GetComponent (typeof(TextMesh))).text = "loading...";

		//destruyo el popup
		if (nuevaPantalla)
			Destroy (nuevaPantalla, 2);

		pausado = false;
		// Time scale returns to 1 before the menu loads.
		Time.timeScale = 1;
		
		//CARGA CON LOADING
		Application.LoadLevel ("Presentacion");
		
	}
}

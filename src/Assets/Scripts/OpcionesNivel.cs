/*
 * Holds a level's per-scene settings from the Inspector and pushes them into the scene's other
 * objects. Awake finds and hides the weather objects, caches other scene objects by name, applies
 * the ground textures and sky-dependent text colors, and passes block settings to Foreground.
 * Start then applies the tutorial flag, magic, weather, sky colors, title, enemy list, music,
 * ammo, star thresholds and spawn rate. GameObject.Find does not locate inactive objects, so Start
 * relies on the references cached in Awake to re-enable the weather.
 */
using UnityEngine;
using System;

[Serializable]
public class OpcionesNivel : MonoBehaviour {
	
	public string nombrePantalla;
	public bool mostrarNombre;
	public bool mostrarTutorial;
	// ammo config
	public int gunAmmo;
	public int machineGunAmmo;
	public int rocketAmmo;
	public int napalmAmmo;
	public String currentWeapon;
	public float ratioEnemigos;
	public int puntajeUnaEstrella;
	public int puntajeDosEstrellas;
	public int puntajeTresEstrellas;
	public AudioClip musicaPantalla;
	// set enemigos and platform colors
	public GameObject[] enemigos;
	public Color colorInicio;
	public Color colorFinal;
	public Texture2D terreno;
	public Texture2D tierra;
	public int cantidadBloques;
	public int medidaBloque;
	public bool pozos;
	public bool lluvia;
	public bool tormenta;
	public bool tormentaLluvia;
	public bool niebla;
	public bool cieloClaro;
	public bool nieve;
	public bool aceptaMagias;
	private GameObject personaje;
	private GameObject mainController;
	private GameObject nombreEscenario;
	private GameObject camara;
	private GameObject terrenoObjeto;
	private GameObject tierraObjeto;
	private GameObject foreground;
	private GameObject rain;
	private GameObject storm;
	private GameObject nieblaObjeto;
	private GameObject nieveObjeto;
	
	/// <summary>
	/// These defaults apply only until Inspector values are deserialized: a spawn ratio of 4, the
	/// gun as starting weapon, and star thresholds of 1000, 2000 and 3000.
	/// </summary>
	public OpcionesNivel(){
		nombrePantalla = String.Empty;
		currentWeapon = "gun";
		ratioEnemigos = 4;
		puntajeUnaEstrella = 1000;
		puntajeDosEstrellas = 2000;
		puntajeTresEstrellas = 3000;
	}

	/// <summary>
	/// Requires nieve, storm, niebla, rain, Terreno and Tierra to exist and be active in the scene;
	/// Foreground is the only lookup checked for null.
	/// </summary>
	public virtual void Awake(){
		nieveObjeto = GameObject.Find( "nieve" );
		nieveObjeto.SetActive( false );
		storm = GameObject.Find( "storm" );
		storm.SetActive( false );
		nieblaObjeto = GameObject.Find( "niebla" );
		nieblaObjeto.SetActive( false );
		rain = GameObject.Find( "rain" );
		rain.SetActive( false );
		foreground = GameObject.Find( "Foreground" );
		camara = GameObject.Find( "Main Camera" );
		personaje = GameObject.Find( "Personaje" );
		mainController = GameObject.Find( "MainController" );
		nombreEscenario = GameObject.Find( "NombreEscenario" );
		terrenoObjeto = GameObject.Find( "Terreno" );
		tierraObjeto = GameObject.Find( "Tierra" );
		terrenoObjeto.renderer.material.mainTexture = terreno;
		tierraObjeto.renderer.material.mainTexture = tierra;
		// A clear sky switches bonus popups and itinerary text to dark colors.
		Bonus.coloresClaros = cieloClaro;
		if ( cieloClaro )
			Itinerario.colorLetras = Color.black;
		else
			Itinerario.colorLetras = Color.white;
		if ( foreground != null )
		{
			( foreground.GetComponent( typeof(ControladorBloques) ) as ControladorBloques ).cantidadBloques = cantidadBloques;
			( foreground.GetComponent( typeof(ControladorBloques) ) as ControladorBloques ).medidaBloque = medidaBloque;
			( foreground.GetComponent( typeof(ControladorBloques) ) as ControladorBloques ).pozo = pozos;
		}
	}
	
	public virtual void activarLluvia(){
		rain.SetActive( true );
	}

	public virtual void Start(){
		if ( mostrarTutorial )
		{
			Itinerario.mostrarTutorial = true;
		}
		else
			Itinerario.mostrarTutorial = false;
		// ControladorMagias is constructed only when magic is allowed and the scene has a
		// PosicionesMagia object.
		if ( aceptaMagias )
		{
			GameObject posicionesGameObject = GameObject.Find( "PosicionesMagia" );
			if ( posicionesGameObject != null )
			{
				new ControladorMagias();
			}
		}
		if ( nieve )
			nieveObjeto.SetActive( true );
		if ( lluvia )
			activarLluvia();
		if ( tormenta )
			storm.SetActive( true );
		// Storm-with-rain starts the storm at once and the rain 20 seconds later; Invoke finds
		// activarLluvia by its name, so that method name must stay as it is.
		if ( tormentaLluvia )
		{
			storm.SetActive( true );
			Invoke( "activarLluvia", 20f );
		}
		if ( niebla )
			nieblaObjeto.SetActive( true );
		( camara.GetComponent( typeof(ControlCielo) ) as ControlCielo ).colorInicio = colorInicio;
		( camara.GetComponent( typeof(ControlCielo) ) as ControlCielo ).colorFinal = colorFinal;
		( nombreEscenario.GetComponent( typeof(NombreEscenario) ) as NombreEscenario ).mostrarNombre = mostrarNombre;
		nombreEscenario.guiText.text = nombrePantalla;
		( mainController.GetComponent( typeof(Spawn) ) as Spawn ).enemigos = enemigos;
		personaje.audio.clip = musicaPantalla;
		// Ammo counts and the starting weapon go into static WeaponSwitch fields, and they are set
		// again each time this component starts.
		determinarAmmo();
		( mainController.GetComponent( typeof(Itinerario) ) as Itinerario ).puntajeUnaEstrella = puntajeUnaEstrella;
		( mainController.GetComponent( typeof(Itinerario) ) as Itinerario ).puntajeDosEstrellas = puntajeDosEstrellas;
		( mainController.GetComponent( typeof(Itinerario) ) as Itinerario ).puntajeTresEstrellas = puntajeTresEstrellas;
		( GameObject.Find( "MainController" ).GetComponent( typeof(Spawn) ) as Spawn ).rangoDeRepeticion = ratioEnemigos;
	}
	
	public virtual void determinarAmmo(){
		WeaponSwitch.gunAmmo = gunAmmo;
		WeaponSwitch.machineGunAmmo = machineGunAmmo;
		WeaponSwitch.rocketAmmo = rocketAmmo;
		WeaponSwitch.napalmAmmo = napalmAmmo;
		WeaponSwitch.current = currentWeapon;
	}
	
	public virtual void Main(){
	}
	
}

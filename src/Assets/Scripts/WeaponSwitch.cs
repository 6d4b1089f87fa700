/*
 * Weapon HUD button whose ammo counts live in static fields, keyed by the current weapon name.
 * Each Update switches to the first weapon that has ammo once the current one is empty. It then
 * copies that weapon's count into currentAmmo, warns at the low threshold, and refreshes the
 * labels. A single touch that begins on the button opens or closes the pantallaWeapons overlay.
 */
using UnityEngine;

public class WeaponSwitch : MonoBehaviour {

	public AudioClip sonidoSwitch;
	public GameObject pantallaWeapons;
	public Texture botonHover;

	public Sprite gunImg;
	public Sprite machineGunImg;
	public Sprite rocketImg;
	public Sprite napalmImg;

	public AudioClip sonidoLowAmmo;

	[HideInInspector]public bool pantallaActiva;
	[HideInInspector]public bool botonActivo = true;
	[HideInInspector]public GameObject camara;
	[HideInInspector]public Texture botonOriginal;

	private ControlGUI controlGUI;
	private GUIText textoTipoArma;
	private GUIText textoCantidadAmmo;
	/// <summary>
	/// These statics outlive this component: the gun starts at 20 and the other weapons at 0.
	/// </summary>
	[System.NonSerialized]public static int gunAmmo = 20;
	[System.NonSerialized]public static int machineGunAmmo;
	[System.NonSerialized]public static int rocketAmmo;
	[System.NonSerialized]public static int napalmAmmo;
	[System.NonSerialized]public static int currentAmmo;
	[System.NonSerialized]public static string current = "gun";
	bool triggered=false;

	GUITexture armaImg;
	int lowGun = 3;
	int lowMachineGun = 20;
	int lowRocket = 1;
	int lowNapalm = 1;
	/// <summary>
	/// Awake sets alertar to true and the first low-ammo warning sets it to false, so at most one
	/// warning follows each Awake.
	/// </summary>
	[System.NonSerialized]public static bool alertar;
	public void Awake (){

		armaImg = transform.FindChild("arma").guiTexture;
		alertar = true;
	}

	// Use this for initialization
	void  Start () {
		botonOriginal = guiTexture.texture;
		pantallaActiva = false;
		textoTipoArma = transform.FindChild("tipoArma").guiText;
		textoCantidadAmmo = transform.FindChild("ammoAmount").guiText;
		textoTipoArma.text = current;
		controlGUI = new ControlGUI();
		triggered = false;
		camara = GameObject.Find("Main Camera");
		determinarImg ();
	}

	void determinarImg(){

		Sprite img = null;
		// current must match one of these four names for an image to be chosen.
		switch (current) {
		case "gun":
			img = gunImg;
			break;
		case "machine gun":
			img = machineGunImg;
			break;
		case "rocket":
			img = rocketImg;
			break;
		case "napalm":
			img = napalmImg;
			break;
		}

		armaImg.texture = img.texture;
	
	}


	void alertarAmmo(){

		Alerta alerta = new Alerta("low ammo",Color.red,1.0f);
		ReproducirSonido.sonido(sonidoLowAmmo,transform.position);
		alertar = false;


	}

	void cambiarArma(){

		// Weapons are tried in this order: gun, machine gun, rocket, napalm. If all of them are 0,
		// current stays unchanged.
		if(gunAmmo != 0){
			current = "gun";
			currentAmmo = gunAmmo;

		}else if(machineGunAmmo != 0){
			current = "machine gun";
			currentAmmo = machineGunAmmo;

		}else if(rocketAmmo != 0){
			current = "rocket";
			currentAmmo = rocketAmmo;
		}else if(napalmAmmo != 0){
			current = "napalm";
			currentAmmo = napalmAmmo;
		}

		determinarImg ();

	
	}

	// Update is called once per frame
	void  Update () {

		int total = gunAmmo + machineGunAmmo + rocketAmmo + napalmAmmo;
		// For example, with the gun at 0 and 2 rockets, the total is 2, so cambiarArma picks
		// rocket and the switch below shows 2.
		if(currentAmmo == 0 && total != 0){
			cambiarArma ();
		}


		switch (current) {
		case "gun":
			currentAmmo = gunAmmo;


			// The check is for equality, so the warning fires only when the count is exactly 3 for
			// the gun, 20 for the machine gun, or 1 for rocket and napalm.
			if( currentAmmo == lowGun && alertar)
				alertarAmmo ();

			break; 
		case "machine gun":
			currentAmmo = machineGunAmmo;

			if( currentAmmo == lowMachineGun && alertar)
				alertarAmmo ();
			break; 
		case "rocket":
			currentAmmo = rocketAmmo;

			if( currentAmmo == lowRocket && alertar)
				alertarAmmo ();
			break; 
		case "napalm":
			currentAmmo = napalmAmmo;

			if( currentAmmo == lowNapalm && alertar)
				alertarAmmo ();
			break; 
	

		}

		textoCantidadAmmo.text = "ammo : " + currentAmmo;
		textoTipoArma.text = current;


	
		if (Input.touches.Length == 1){


			if(guiTexture.HitTest(Input.GetTouch(0).position) && (! triggered) )
			{					
				
				// botonActivo is cleared on every press, so it must be true again before the next
				// toggle can happen.
				if(Input.GetTouch(0).phase == TouchPhase.Began && botonActivo)
				{ 
					botonActivo = false;
					ReproducirSonido.sonido(sonidoSwitch,camara.transform.position);
					if(!pantallaActiva){
						GameObject pantallaInstance = (GameObject) Instantiate(pantallaWeapons);
						pantallaInstance.name = "pantallaWeapons";
						pantallaActiva = true;
						guiTexture.texture = botonHover;
					}else if(pantallaActiva){

						// The overlay is found by the name it was given when created, and is then
						// sent cerrarPantalla.
						GameObject pantalla = GameObject.Find("pantallaWeapons");
						if(pantalla){
							guiTexture.texture = botonOriginal;					
							pantalla.SendMessage("cerrarPantalla");
						}

					}else{
						botonActivo = true;
					}
				}
			}

		}

	}
}

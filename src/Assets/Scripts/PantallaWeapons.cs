using UnityEngine;

/// <summary>
/// Weapon selection overlay attached to the camera. It opens with a fast forward animation under a
/// near-frozen time scale, marks which weapons have ammo and which is current, and lets one touch
/// on a box choose the weapon. That choice writes the static WeaponSwitch.current, plays the
/// animation backwards and tells the botonWeapons button to refresh. pantallaActivada and
/// pantallaDesactivada bracket the shown state: the first freezes time, and the second restores it,
/// shows an alert, resets the flags on the button and destroys the overlay.
/// </summary>
public class PantallaWeapons : MonoBehaviour {
	
	public Sprite fondoSeleccionada;
	GameObject fondo;
	bool pantallaActiva;
	GameObject weaponSwitch;
	
	GameObject gunBox;
	GameObject machineGunBox;
	GameObject rocketBox;
	GameObject napalmBox;
	string seleccionada;
	GameObject camara;
	
	public virtual void Start()
	{
		camara = GameObject.Find("Main Camera");
		// This size/9 scale lasts only until the first Update, which rescales to size/6.5 on every
		// frame.
		float escala = camara.camera.orthographicSize/9;
		transform.localScale = new Vector3(escala, escala, escala);
		gunBox = transform.FindChild("gunBox").gameObject;
		machineGunBox = transform.FindChild("machineGunBox").gameObject;
		rocketBox = transform.FindChild("rocketBox").gameObject;
		napalmBox = transform.FindChild("napalmBox").gameObject;
		determinarHabilitadas();
		determinarSeleccionada();
		weaponSwitch = GameObject.Find("botonWeapons");
		transform.parent = GameObject.Find("Main Camera").transform;
		// Under a time scale of 0.0001, speed 15000 plays the fondo animation at 1.5 times
		// real-time speed.
		animation["fondo"].normalizedTime = 0;
		animation["fondo"].speed  = 15000 ;
		animation.Play("fondo");
		Time.timeScale = 0.0001f;
		pantallaActiva = false;
		GameObject[] gui = GameObject.FindGameObjectsWithTag("GUI");
		foreach(GameObject g in gui)//pongo en orden las capas de gui
		{
			g.renderer.sortingLayerName = "gui";
		}
	}
	
	public virtual void determinarHabilitadas() {
		// A weapon's disabled overlay is hidden only when its ammo count is above zero; with zero
		// or negative ammo the overlay stays as it is.
		if(WeaponSwitch.gunAmmo > 0) {
			gunBox.transform.FindChild("disabled").gameObject.SetActive(false);
		}
		if(WeaponSwitch.machineGunAmmo > 0) {
			machineGunBox.transform.FindChild("disabled").gameObject.SetActive(false);
		}
		if(WeaponSwitch.rocketAmmo > 0) {
			rocketBox.transform.FindChild("disabled").gameObject.SetActive(false);
		}
		if(WeaponSwitch.napalmAmmo > 0) {
			napalmBox.transform.FindChild("disabled").gameObject.SetActive(false);
		}
		
		((TextMesh)gunBox.transform.FindChild("ammoAmount").GetComponent(typeof(TextMesh))).text = "ammo : "+WeaponSwitch.gunAmmo;
		((TextMesh)machineGunBox.transform.FindChild("ammoAmount").GetComponent(typeof(TextMesh))).text = "ammo : "+WeaponSwitch.machineGunAmmo;
		((TextMesh)rocketBox.transform.FindChild("ammoAmount").GetComponent(typeof(TextMesh))).text = "ammo : "+WeaponSwitch.rocketAmmo;
		((TextMesh)napalmBox.transform.FindChild("ammoAmount").GetComponent(typeof(TextMesh))).text = "ammo : "+WeaponSwitch.napalmAmmo;
	}
	
	public virtual void determinarSeleccionada() {
		string weapon = WeaponSwitch.current;
		// These four strings must match the values written in Update and used by
		// RecargaBalas.tipo; any other value highlights no box.
		if(weapon == "gun") {
			((SpriteRenderer)gunBox.transform.FindChild("fondo").GetComponent(typeof(SpriteRenderer))).sprite = fondoSeleccionada;
		}else if(weapon == "machine gun") {
			((SpriteRenderer)machineGunBox.transform.FindChild("fondo").GetComponent(typeof(SpriteRenderer))).sprite = fondoSeleccionada;
		}else if(weapon == "rocket") {
			((SpriteRenderer)rocketBox.transform.FindChild("fondo").GetComponent(typeof(SpriteRenderer))).sprite = fondoSeleccionada;
		}else if(weapon == "napalm") {
			((SpriteRenderer)napalmBox.transform.FindChild("fondo").GetComponent(typeof(SpriteRenderer))).sprite = fondoSeleccionada;
		}
	}
	
	public virtual void Update () {
		float escala = camara.camera.orthographicSize/6.5f;
		transform.localScale = new Vector3(escala, escala, escala);
		// Once the animation stops, the weapon button is enabled again.
		if(!animation.isPlaying) {
			((WeaponSwitch)weaponSwitch.GetComponent(typeof(WeaponSwitch))).botonActivo = true;
		}
		foreach( Touch t in Input.touches ) {
			// Only a single-finger press counts.
			if( t.phase == TouchPhase.Began && Input.touchCount == 1)  {
				RaycastHit2D hit = new RaycastHit2D();
				hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(t.position), Vector2.zero);
				if(hit.collider) {//hit es un objeto, sino no lo es
					string name = hit.collider.name;
					if(name == "gunBox") {
						WeaponSwitch.current = "gun";
						cerrarPantalla();
					}else if(name == "machineGunBox") {
						WeaponSwitch.current = "machine gun";
						cerrarPantalla();
					}else if(name == "napalmBox") {
						WeaponSwitch.current = "napalm";
						cerrarPantalla();
					}else if(name == "rocketBox") {
						WeaponSwitch.current = "rocket";
						cerrarPantalla();
					}
					// Runs for any collider hit, not only the weapon boxes, and re-highlights the
					// current weapon and refreshes the button image.
					determinarSeleccionada();
					weaponSwitch.SendMessage("determinarImg");
				}
			}
		}
	}
	
	public virtual void pantallaActivada() {
		// Guarded so that time is frozen only once per opening.
		if(!pantallaActiva) {
			Time.timeScale = 0;
			pantallaActiva = true;
			float escala = camara.camera.orthographicSize/6.5f;
			transform.localScale = new Vector3(escala, escala, escala);

		}
	}
	
	public virtual void cerrarPantalla() {
		Time.timeScale = 0.0001f;
		// Plays the open animation backwards from its end, at the same 1.5 times real-time speed.
		animation["fondo"].normalizedTime = 1;
		animation["fondo"].speed  = -15000 ;
		animation.Play("fondo");
		
		GameObject botonWeapon = GameObject.Find("botonWeapons");
		ReproducirSonido.sonido(((WeaponSwitch)botonWeapon.GetComponent(typeof(WeaponSwitch))).sonidoSwitch, ((WeaponSwitch)botonWeapon.GetComponent(typeof(WeaponSwitch))).camara.transform.position);
		botonWeapon.guiTexture.texture = ((WeaponSwitch)botonWeapon.GetComponent(typeof(WeaponSwitch))).botonOriginal;
		WeaponSwitch.alertar = true;
	}
	
	public virtual void pantallaDesactivada() {
		// Only acts if pantallaActivada ran first; otherwise the overlay stays and time is not
		// restored.
		if(pantallaActiva) {
			Time.timeScale = 1;
			new Alerta(WeaponSwitch.current);
			((WeaponSwitch)weaponSwitch.GetComponent(typeof(WeaponSwitch))).botonActivo = true;
			((WeaponSwitch)weaponSwitch.GetComponent(typeof(WeaponSwitch))).pantallaActiva = false;
			Destroy(gameObject);
		}
	}
	
}

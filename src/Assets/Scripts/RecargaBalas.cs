using UnityEngine;

/// <summary>
/// Ammo pickup. It shows +cantidadBalas and a sprite for its tipo, and on Personaje's first touch
/// it adds the ammo to the matching static WeaponSwitch counter, plays sound and animation, and
/// shows an alert.
/// </summary>
public class RecargaBalas : MonoBehaviour {
	
	public AudioClip sonidoRecargaBalas;
	public int cantidadBalas;
	public string tipo = "gun";
	
	public Sprite imgGun;
	public Sprite imgMachineGun;
	public Sprite imgRockets;
	public Sprite imgNapalm;
	
	bool triggered;
	
	public virtual void Start()
	{
		triggered = false;
		((TextMesh)transform.FindChild("cantidadBalas").GetComponent(typeof(TextMesh))).text = "+"+cantidadBalas;
		determinarSprite();
	}
	
	public virtual void OnTriggerEnter2D(Collider2D other) {
		if(other.name == "Personaje" && !triggered) {
			triggered = true;
			ReproducirSonido.sonido(sonidoRecargaBalas, transform.position);
			// Unknown tipo values fall back to gun ammo, matching the sprite fallback in
			// determinarSprite.
			if(tipo == "gun") {
				WeaponSwitch.gunAmmo += cantidadBalas;
			}else if(tipo == "machine gun") {
				WeaponSwitch.machineGunAmmo += cantidadBalas;
			}else if(tipo == "rocket") {
				WeaponSwitch.rocketAmmo += cantidadBalas;
			}else if(tipo == "napalm") {
				WeaponSwitch.napalmAmmo += cantidadBalas;
			}else {
				WeaponSwitch.gunAmmo += cantidadBalas;
			}
			animation.Play();
			// For example, tipo rocket with cantidadBalas 5 shows "rocket ammo : +5" in white,
			// with 2f as its last argument.
			Alerta alerta = new Alerta(tipo+" ammo : +"+cantidadBalas, Color.white, 2f);
		}
	}
	
	public virtual void determinarSprite() {
		SpriteRenderer sprite = (SpriteRenderer)transform.FindChild("spriteRecargaBalas").gameObject.GetComponent(typeof(SpriteRenderer));
		if(tipo == "gun") {
			sprite.sprite = imgGun;
		}else if(tipo == "machine gun") {
			sprite.sprite = imgMachineGun;
		}else if(tipo == "rocket") {
			// rocket uses the imgRockets sprite.
			sprite.sprite = imgRockets;
		}else if(tipo == "napalm") {
			sprite.sprite = imgNapalm;
		}else{
			sprite.sprite = imgGun;
		}
	}
	
	public virtual void destruir() {
		Destroy(gameObject);
	}
	
}

/*
 * Turns left mouse clicks into weapon fire for the weapon named by WeaponSwitch.current, drawing
 * on WeaponSwitch's static ammo counters. A click is ignored while time is not at normal scale, or
 * when it lands on the jump, pause or weapons buttons. Otherwise a ray at the cursor picks the
 * collider under it, and that collider's tag or layer chooses the effect. Hits spawn hole or
 * explosion prefabs and send messages to the target, while rocket and napalm spawn their prefabs
 * behind 2 s and 3 s cooldown flags.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Disparar2 : MonoBehaviour
{

	public GameObject agujeroBala;
	public GameObject explosion;
	public AudioClip gunShotSound;
	public AudioClip sinBalas;
	public GameObject misilObjeto;
	public GameObject avionNapalm;
	
	public static bool misil;
	
	private GUITexture botonSaltar;
	private GUITexture botonPausa;
	/// <summary>
	/// True while rocket or napalm may fire; cleared for a while by the matching cooldown
	/// coroutine.
	/// </summary>
	private bool misilAutorizado;
	private bool napalmAutorizado;
	
	private GUITexture botonWeapons;
	
	private bool disparoMachineAutorizado = true;
	
	public virtual void  Awake (){
		// Throws if any of these named objects is missing from the scene.
		botonSaltar = GameObject.Find("botonSaltar").guiTexture;
		botonPausa = GameObject.Find("botonPausa").guiTexture;
		botonWeapons = GameObject.Find("botonWeapons").guiTexture;
	}
	
	public virtual void  Start (){
		misilAutorizado = true;
		napalmAutorizado = true;	
		misil = false;
	}
	
	/// <summary>
	/// Spends one gun round with the shot sound, or plays only the empty sound; Update calls it
	/// with true only when gunAmmo &gt; 0.
	/// </summary>
	public virtual void  disparo ( bool balas  ){
		if(balas)
		{			
			ReproducirSonido.sonido(gunShotSound , transform.position);
			WeaponSwitch.gunAmmo--;												
		}else
		{
			ReproducirSonido.sonido(sinBalas , transform.position);
		}
	}
	
	/// <summary>
	/// Machine-gun counterpart of disparo; its true calls are guarded by machineGunAmmo &gt; 0.
	/// </summary>
	public virtual void disparoMachineGun( bool balas  ){
		if(balas)
		{		
			ReproducirSonido.sonido(gunShotSound , transform.position);
			WeaponSwitch.machineGunAmmo--;															
		}else
		{
			ReproducirSonido.sonido(sinBalas , transform.position);
		}
	}
	
	/// <summary>
	/// The hole sits at z 14 under the main camera, keeping its screen position, and lives half a
	/// second after its animation starts.
	/// </summary>
	public virtual void  crearAgujero ( Vector3 posicion  ){
		GameObject clone;
		clone = (GameObject)Instantiate(agujeroBala, posicion, Quaternion.identity);
		Vector3 posicionClon = clone.transform.position;
		posicionClon.z = 14;
		clone.transform.position = posicionClon;
		clone.transform.parent = Camera.main.transform;
		clone.animation.Play();
		Destroy (clone, 0.5f);
	}
	
	/// <summary>
	/// Shrinks the hole to 0.2 of its scale and sets z -2 and 0.8 alpha. It is parented to the hit
	/// object so it follows that object for its 5 s life.
	/// </summary>
	public virtual void  crearAgujeroEstatico ( Vector3 posicion  ,   GameObject parent  ){
		GameObject clone; 			
		clone = (GameObject)Instantiate(agujeroBala, posicion, Quaternion.identity);
		clone.transform.localScale = clone.transform.localScale*0.2f;		
		Vector3 posicionClon = clone.transform.position;
		posicionClon.z = -2;
		clone.transform.position = posicionClon;
		clone.transform.parent = parent.transform;
		Color color;		
		// Reading color throws if the prefab has no SpriteRenderer.
		color = ((SpriteRenderer)clone.GetComponent (typeof(SpriteRenderer))).color;
		color.a = 0.8f;
		((SpriteRenderer)clone.GetComponent (typeof(SpriteRenderer))).color = color;
		Destroy (clone, 5f);
	}
	
	/// <summary>
	/// Places the explosion at the collider's position, at z 14 under the camera; no destroy timer
	/// is set here.
	/// </summary>
	public virtual void  crearExplosion ( Vector3 posicion  ){
		GameObject clone;
		clone = (GameObject)Instantiate(explosion, posicion, Quaternion.identity);
		Vector3 posicionClon = clone.transform.position;
		posicionClon.z = 14;
		clone.transform.position = posicionClon;
		clone.transform.parent = Camera.main.transform;
	}
	
	/// <summary>
	/// Adds one to Objetos.balasRecibidas; from the eleventh hit on, a child named Fuego has its
	/// particle system played on every hit.
	/// </summary>
	public virtual void prenderFuego( GameObject objeto){
		if(objeto.GetComponent(typeof(Objetos)) != null)
		{
			((Objetos)objeto.GetComponent(typeof(Objetos))).balasRecibidas = ((Objetos)objeto.GetComponent(typeof(Objetos))).balasRecibidas + 1;
			if(((Objetos)objeto.GetComponent(typeof(Objetos))).balasRecibidas > 10 && objeto.transform.FindChild("Fuego"))
			{			
				((ParticleSystem)objeto.transform.FindChild("Fuego").gameObject.GetComponent(typeof(ParticleSystem))).Play();
			}
		}
	}
	
	public virtual void  Update (){
						
		// GetMouseButtonDown is true only in the frame the button goes down, so each weapon,
		// including the machine gun, fires at most once per click.
		if (Input.GetMouseButtonDown(0))
		{												
			if (  (Time.timeScale == 1) && !botonSaltar.HitTest(Input.mousePosition) && !botonPausa.HitTest(Input.mousePosition) && !botonWeapons.HitTest(Input.mousePosition))
			{ 
	    		string current = WeaponSwitch.current;
				// The ray has no direction, so it reports only a collider covering the cursor's
				// world point.
				RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector2.zero);
				
				if(current == "gun")
				{										
									
					if (hit.collider)
					{
						if(hit.collider.tag == "Enemigo" || hit.collider.tag == "EnemigoSprite" )
						{
							
							if(WeaponSwitch.gunAmmo > 0)
							{
								disparo(true);																		
								crearAgujero(Camera.main.ScreenToWorldPoint(Input.mousePosition));	
								hit.collider.gameObject.SendMessage("determinarSistema");
							}
							
						}else if(hit.collider.tag == "ObjetoExplotable")
						{
							
							if(WeaponSwitch.gunAmmo > 0)
							{
								disparo(true);	
								crearExplosion(hit.collider.transform.position);	
								// For a Tapa collider the parent receives explotarObjeto, with the
								// Tapa object as the argument.
								if(hit.collider.name == "Tapa" )
									hit.collider.gameObject.transform.parent.gameObject.SendMessage("explotarObjeto", hit.collider.gameObject);																																				
								else
									hit.collider.gameObject.SendMessage("explotarObjeto", hit.collider.gameObject);
																	
							}
							
						}else if(hit.collider.tag == "Objeto")
						{
							
							if(WeaponSwitch.gunAmmo > 0)
							{
								
								disparo(true);	
								crearAgujero(Camera.main.ScreenToWorldPoint(Input.mousePosition));
								crearAgujeroEstatico(Camera.main.ScreenToWorldPoint(Input.mousePosition), hit.collider.gameObject);
								prenderFuego(hit.collider.gameObject);
							}
							
						}else if(hit.collider.gameObject.layer == LayerMask.NameToLayer("Ground") || hit.collider.gameObject.layer == LayerMask.NameToLayer("Enemigo") )
						{
							
							// With rounds left, a click on a ground or enemy-layer collider
							// lacking those tags does nothing.
							if(WeaponSwitch.gunAmmo <= 0)
							{
								disparo(false);
							}									
						}
													
					}else 
					{
						
						// Clicking empty space spends a round and leaves a hole.
						if(WeaponSwitch.gunAmmo > 0)
						{
							crearAgujero(Camera.main.ScreenToWorldPoint(Input.mousePosition));	
							disparo(true);																			
						}else
						{
							disparo(false);
						}						
						
					}							
				}else if(current == "rocket")
				{					
										
					// The flag stays false for 2 s after each launch, so clicks in that span do
					// nothing, not even the empty sound.
					if (misilAutorizado)						
					{														
						if(WeaponSwitch.rocketAmmo > 0)
						{
							Vector3 vectorDestino;
							vectorDestino = Camera.main.ScreenToWorldPoint(Input.mousePosition);
							GameObject misil;
							// Spawned at its prefab position under the camera, then moved to the
							// cursor's world x and a local z of 35; the cursor's world point
							// becomes its target.
							misil = (GameObject)Instantiate(misilObjeto);		
							misil.transform.parent = GameObject.Find("Main Camera").transform;
							Vector3 posicionMisil = misil.transform.position;
							posicionMisil.x = Camera.main.ScreenToWorldPoint(Input.mousePosition).x;
							misil.transform.position = posicionMisil;
							Vector3 posicionLocalMisil = misil.transform.localPosition;
							posicionLocalMisil.z = 35;
							misil.transform.localPosition = posicionLocalMisil;
							((ControladorMisil)misil.GetComponent(typeof(ControladorMisil))).objetivo = vectorDestino;
							WeaponSwitch.rocketAmmo--;
							StartCoroutine("autorizarMisil");						
						}else		
						{
							ReproducirSonido.sonido(sinBalas , transform.position);
						}	
					}
				}else if(current == "napalm")
				{
					if (napalmAutorizado)						
					{										
						if(WeaponSwitch.napalmAmmo > 0)
						{						
							// The plane appears where the prefab places it; only ammo and the
							// cooldown flag are checked.
							GameObject avion = (GameObject)Instantiate(avionNapalm);
							WeaponSwitch.napalmAmmo--;					
							StartCoroutine("autorizarNapalm");														
						}else		
						{
							ReproducirSonido.sonido(sinBalas , transform.position);
						}	
					}
					
				}else if(current == "machine gun")
				{	
					if (hit.collider)
					
						{
							if(hit.collider.tag == "Enemigo" || hit.collider.tag == "EnemigoSprite")
							{
								
								if(WeaponSwitch.machineGunAmmo > 0)
								{
									disparoMachineGun(true);																		
									crearAgujero(Camera.main.ScreenToWorldPoint(Input.mousePosition));
									hit.collider.gameObject.SendMessage("determinarSistema");
								}							
							
							}else if(hit.collider.tag == "ObjetoExplotable")
							{
								
								if(WeaponSwitch.machineGunAmmo > 0)
								{
									disparoMachineGun(true);	
									crearExplosion(hit.collider.transform.position);	
									
									if(hit.collider.name == "Tapa")
										hit.collider.gameObject.transform.parent.gameObject.SendMessage("explotarObjeto", hit.collider.gameObject);																																				
									else
										hit.collider.gameObject.SendMessage("explotarObjeto", hit.collider.gameObject);
								}							
								
							}else if(hit.collider.tag == "Objeto")
							{
								
								if(WeaponSwitch.machineGunAmmo > 0)
								{									
									disparoMachineGun(true);	
									crearAgujero(Camera.main.ScreenToWorldPoint(Input.mousePosition));
									crearAgujeroEstatico(Camera.main.ScreenToWorldPoint(Input.mousePosition), hit.collider.gameObject);
									prenderFuego(hit.collider.gameObject);
								}						
							
							}else if(hit.collider.gameObject.layer == LayerMask.NameToLayer("Ground") || hit.collider.gameObject.layer == LayerMask.NameToLayer("Enemigo") )
							{
								
								// disparo(false) here only plays the empty sound; no counter
								// changes.
								if(WeaponSwitch.machineGunAmmo <= 0)
								{
									disparo(false);
								}							
								
							}						
						
						}else 
						{
							
							if(WeaponSwitch.machineGunAmmo > 0)
							{
								crearAgujero(Camera.main.ScreenToWorldPoint(Input.mousePosition));	
								disparoMachineGun(true);																			
							}else
							{
								ReproducirSonido.sonido(sinBalas , transform.position);
							}						
													
						}					

				}

			}
		}
	}
	
	/// <summary>
	/// The cooldown wait uses scaled time, so it does not advance while timeScale is 0.
	/// </summary>
	public virtual IEnumerator  autorizarMisil (){
		misilAutorizado = false;
		yield return new WaitForSeconds (2);		
		misilAutorizado = true;
	}
	
	/// <summary>
	/// Same pattern for napalm with a 3 s wait.
	/// </summary>
	public virtual IEnumerator  autorizarNapalm (){
		napalmAutorizado = false;
		yield return new WaitForSeconds (3);		
		napalmAutorizado = true;
	}
	
}

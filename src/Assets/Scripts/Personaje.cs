/*
 * Runs the player character's life cycle: holding it near a fixed slot on screen, detecting death,
 * showing a lose or game-over screen, and respawning at the last checkpoint. A character dies when
 * health runs out or when it falls onto a Plataforma. Awake clones ObjetosPantalla as a hidden
 * template. die takes away a life and then shows either the lose screen or, through gameOver, the
 * final one. spawn replaces the live screen objects with a fresh copy of the template and resets
 * camera, parallax, score, health, ammo, magic and enemies from CheckPoint's stored values.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Personaje : MonoBehaviour {
	
	[System.NonSerialized] public static float posicionInicial;
	[System.NonSerialized] public static bool alive;
	
	public GameObject pantallaPerder;
	
	public float velocidadRecuperacion = 2.5f;
	
	private GameObject camara;
	
	private string motivoPerder;
	
	private AnimatorPersonaje controladorAnimator;
	
	private bool triggered;
	
	private GameObject objetosTemporales;
	
	public virtual void Awake(){
		camara = GameObject.Find( "Main Camera" );
		objetosTemporales = GameObject.Find( "ObjetosPantalla" );
		// The clone is made at startup and left inactive, so every respawn can rebuild the level
		// objects from their starting state.
		objetosTemporales = ( Instantiate( objetosTemporales, objetosTemporales.transform.position, objetosTemporales.transform.rotation ) as GameObject );
		objetosTemporales.name = "ObjetosTemporales";
		objetosTemporales.SetActive( false );
	}
	
	public virtual void Start(){
		transform.position = new Vector3( -4, -1.196119f, 12 );
		triggered = false;
		posicionInicial = -7;
		alive = true;
		motivoPerder = "you lost!";
		controladorAnimator = ( transform.FindChild( "PersonajeAnimado" ).gameObject.GetComponent( typeof(AnimatorPersonaje) ) as AnimatorPersonaje );
	}
	
	public virtual void FixedUpdate(){
	}
	
	public virtual void Update(){
		// Recovery speed scales with zoom: at orthographicSize 9 it is 2.5 units/s, and at 18 it
		// is 5.
		velocidadRecuperacion = ( camara.camera.orthographicSize * 2.5f ) / 9;
		// While parented to the camera, the character drifts back to local x posicionInicial
		// whenever it is more than 0.5 away. Behind that point it moves right at
		// velocidadRecuperacion; ahead of it, it moves left three times as fast.
		if ( transform.parent == camara.transform )
			if ( transform.localPosition.x < ( posicionInicial - 0.5f ) || ! ( transform.localPosition.x <= ( posicionInicial + 0.5f ) ) )
				if ( ! ( transform.localPosition.x >= posicionInicial ) )
					transform.Translate( new Vector3(velocidadRecuperacion, 0, 0 ) * Time.deltaTime );
				else if ( ! ( transform.localPosition.x <= posicionInicial ) )
					transform.Translate( new Vector3(-velocidadRecuperacion * 3, 0, 0 ) * Time.deltaTime );
		// die sets health back to CheckPoint.spawnVida before its first wait, so this check clears
		// in the same frame whenever that value is above zero.
		if ( Itinerario.vida <= 0 )
		{
			setearMotivoPerder( "you have been killed" );
			StartCoroutine("die");
		}
	}
	
	/// <summary>
	/// A life is taken after a 0.1 s pause: going from 2 lives to 1 shows the lose screen, while
	/// going from 1 to 0 runs gameOver. triggered is cleared a second later, so a fall cannot start
	/// another death during that time.
	/// </summary>
	public virtual IEnumerator die(){
		alive = false;
		Bonus.contador = 0;
		Itinerario.vida = CheckPoint.spawnVida;
		yield return new WaitForSeconds( 0.1f );
		Itinerario.cantidadVidas--;
		if ( Itinerario.cantidadVidas > 0 )
			nuevaPantallaPerder(  );
		else
			StartCoroutine(gameOver());
		yield return new WaitForSeconds( 1 );
		triggered = false;
	}

	public virtual void nuevaPantallaPerder(){
		GameObject pantallaPerderLocal = ( Instantiate( pantallaPerder ) as GameObject );
		( pantallaPerderLocal.transform.FindChild( "textoPantallaPerder" ).GetComponent( typeof(TextMesh) ) as TextMesh ).text = motivoPerder;
		// When no lives remain, the lose screen is told to show its buttons.
		if ( Itinerario.cantidadVidas <= 0 )
			( pantallaPerderLocal.GetComponent( typeof(ControladorPantallaPerder) ) as ControladorPantallaPerder ).botones = true;
	}
	
	public virtual void OnTriggerEnter2D(Collider2D other){
		// triggered stops one fall from starting die several times, and no fall counts once the
		// level is finished.
		if ( other.gameObject.name == "Plataforma" && ! triggered && ! Itinerario.nivelTerminado )
		{
			triggered = true;
			setearMotivoPerder( "you have fallen" );
			StartCoroutine("die");
		}
	}
	
	public virtual void setearMotivoPerder(string motivo){
        motivoPerder = motivo;
	}
	
	/// <summary>
	/// Rebuilds the level from the template cloned in Awake; the template is only copied here, so
	/// every respawn starts from the same state.
	/// </summary>
	public virtual void spawn(){
		GameObject objetos = GameObject.FindGameObjectWithTag( "ObjetosPantalla" );
		Destroy( objetos );
		GameObject nuevoPadre = ( Instantiate( objetosTemporales, objetosTemporales.transform.position, objetosTemporales.transform.rotation ) as GameObject );
		nuevoPadre.name = "ObjetosPantalla";
		// The copy gets the name and tag back so that the next spawn can find and destroy it.
		nuevoPadre.tag = "ObjetosPantalla";
		nuevoPadre.SetActive( true );
		GameObject constructor = GameObject.Find( "Constructor" );
		transform.localScale = new Vector3(1, 1, 1);
		GameObject capaCercana = GameObject.Find( "FondoCercano" );
		GameObject capaLejana = GameObject.Find( "FondoLejano" );
		GameObject capaIntermedia = GameObject.Find( "FondoIntermedio" );
		
		// posicionar capas del parallax, en posicion del spawn
		float posicionIntermedia = CheckPoint.spawnIntermedio;
		Vector3 vectorIntermedio = capaIntermedia.transform.position;
		vectorIntermedio.x = posicionIntermedia;
		capaIntermedia.transform.position = vectorIntermedio;
		float posicionCercana = CheckPoint.spawnCercano;
		Vector3 vectorCercano = capaCercana.transform.position;
		vectorCercano.x = posicionCercana;
		capaCercana.transform.position = vectorCercano;
		float posicionLejana = CheckPoint.spawnLejano;
		Vector3 vectorLejano = capaLejana.transform.position;
		vectorLejano.x = posicionLejana;
		capaLejana.transform.position = vectorLejano;
		
		// posicionar camara en posicion del spawn
		float posicionSpawn = CheckPoint.spawnPoint.x;
		Vector3 vectorCamara = camara.transform.position;
		vectorCamara.x = posicionSpawn;
		camara.transform.position = vectorCamara;
		Score.score = CheckPoint.spawnScore;
		int nuevaY = 3;
		Vector3 vectorPersonaje = transform.position;
		vectorPersonaje.y = nuevaY;
		transform.position = vectorPersonaje;
		
		// recuperar salud, setear personaje como vivo, q este en su estado normal y setear varibales del juego.
		alive = true;
		controladorAnimator.anim.Play( "correr" );
		// die has already set health to CheckPoint.spawnVida, so the result is the larger of that
		// value and 50: a checkpoint value of 30 respawns with 50.
		if ( Itinerario.vida > 50 )
			Itinerario.vida = CheckPoint.spawnVida;
		else
			Itinerario.vida = 50;
		Itinerario.nivelTerminado = false;
		
		// cantidad de ammo al principio
		WeaponSwitch.gunAmmo = CheckPoint.spawnGunAmmo;
		WeaponSwitch.machineGunAmmo = CheckPoint.spawnMachineGunAmmo;
		WeaponSwitch.rocketAmmo = CheckPoint.spawnRocketAmmo;
		WeaponSwitch.napalmAmmo = CheckPoint.spawnNapalmAmmo;
		
		//destruir magias si hay
		GameObject magiaActual = GameObject.FindGameObjectWithTag( "Magia" );
		// Only one object tagged Magia is looked up and told to destroy itself.
		if ( magiaActual != null )
			magiaActual.SendMessage( "destruirMagia" );
		
		//destruir enemigos
		GameObject[] enemigos = GameObject.FindGameObjectsWithTag( "Enemigo" );
		foreach ( GameObject enemigo in enemigos )
		{
			Destroy( enemigo );
		}
		// Puts the character back at local x -7, the same value Start gives posicionInicial.
		int posicionX = -7;
		Vector3 vectorLocal = transform.localPosition;
		vectorLocal.x = posicionX;
		transform.localPosition = vectorLocal;
		if ( Itinerario.mostrarTutorial )
		{
			GameObject tutorial = ( Instantiate( Resources.Load( "Tutorial" ) ) as GameObject );
		}
	}
	
	/// <summary>
	/// The reason is set before the 0.1 s wait so the screen shows it; lives are already at zero,
	/// so this screen gets its buttons.
	/// </summary>
	public virtual IEnumerator gameOver(){
		setearMotivoPerder( "game over..." );
		yield return new WaitForSeconds( 0.1f );
		nuevaPantallaPerder(  );
	}
	
	public virtual void Main(){
	}

	
}

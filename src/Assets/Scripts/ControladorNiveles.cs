/*
 * Prepares saved progress for the level-select screen and opens a level popup when the player
 * holds a finger on an active level circle. setearNiveles counts the objects tagged Circulo and
 * creates PlayerPrefs keys for each level. Update then watches for a single stationary touch and
 * raycasts it into 2D world space. On a hit against an active circle, with no PopUpNiveles
 * present, it spawns the popup under the camera, turns off touch zoom and panning, and passes the
 * circle's escenario, stage and number to the popup. While that popup exists, the camera's
 * orthographic size is eased toward 7.5.
 */
using UnityEngine;

public class ControladorNiveles : MonoBehaviour {
	
	public GameObject prefabPopup;
	
	
	private int cantidadNiveles;
	
	
	private bool posicionarCamara;
	
	
	private float t;
	
	
	private GameObject popup;
	
	
	/// <summary>
	/// Runs on every enable, so the keys are checked and the camera easing is reset each time the
	/// screen is shown, before the interstitial is requested.
	/// </summary>
	public virtual void OnEnable(){
		setearNiveles(	);
		posicionarCamara = false;
		t = 0;
		StartAppHandler.mostrarIntersticial(	);
	}
	
	public virtual void Start(){
	}
	
	/// <summary>
	/// Keys that already exist are left alone, so saved progress survives; with 5 circles,
	/// nivel_1..nivel_5 and puntaje_nivel_1..puntaje_nivel_5 are created as 0 only where absent.
	/// </summary>
	public virtual void setearNiveles(){
		GameObject[] circulos = GameObject.FindGameObjectsWithTag( "Circulo" );
		cantidadNiveles = circulos.Length;
		if ( ! PlayerPrefs.HasKey( "current" ) )
			PlayerPrefs.SetInt( "current", 1 );
		for ( int nivel = 1; nivel <= cantidadNiveles; nivel++ )
		{
			if ( ! PlayerPrefs.HasKey( "nivel_" + nivel ) )
				PlayerPrefs.SetInt( "nivel_" + nivel, 0 );
			if ( ! PlayerPrefs.HasKey( "puntaje_nivel_" + nivel ) )
				PlayerPrefs.SetInt( "puntaje_nivel_" + nivel, 0 );
		}
	}
	
	public virtual void Update(){
		// Once the popup has been destroyed, easing stops and its rate restarts from zero for the
		// next popup.
		if ( popup == null && posicionarCamara )
		{
			posicionarCamara = false;
			t = 0;
		}
		if ( posicionarCamara && Camera.main.orthographicSize != 7.5f )
		{
			// The lerp fraction is t times deltaTime, and t grows by 0.1 each frame, so the easing
			// speeds up; after 10 frames at 0.016 s, each step covers 1.0 × 0.016 of the remaining
			// gap.
			Camera.main.orthographicSize = Mathf.Lerp( Camera.main.orthographicSize, 7.5f, t * Time.deltaTime );
			t += 0.1f;
		}
		if ( Input.touchCount == 1 )
		{
			Touch toque = Input.GetTouch( 0 );
			// Only a held, unmoving single touch selects a level, so moving drags and multi-finger
			// pinches are ignored here.
			if ( toque.phase == TouchPhase.Stationary )
			{
				RaycastHit2D impacto = Physics2D.Raycast( Camera.main.ScreenToWorldPoint( toque.position ), Vector2.zero );
				if ( impacto.collider )
				{
					GameObject objetoTocado = impacto.collider.gameObject;
					if ( objetoTocado.name == "circulo" && ( objetoTocado.GetComponent( typeof(Circulo) ) as Circulo ).activo )
					{
						// The Stationary phase repeats every frame while the finger is held, so
						// this check keeps a second popup from stacking on the first.
						GameObject popupExistente = GameObject.FindGameObjectWithTag( "PopUpNiveles" );
						if ( popupExistente == null )
						{
							posicionarCamara = true;
							ControladorTouch.zoomAutorizado = false;
							ControladorTouch.desplazamientoAutorizado = false;
							GameObject camara = GameObject.Find( "Main Camera" );
							int numeroPantalla = ( objetoTocado.GetComponent( typeof(Circulo) ) as Circulo ).numeroPantalla;
							popup = ( Instantiate( prefabPopup, transform.position, transform.rotation ) as GameObject );
							popup.transform.parent = camara.transform;
							popup.transform.localPosition = Vector3.zero;
							// Keeps the popup's apparent size in step with the current zoom: at
							// orthographicSize 15 it is scaled by 2.
							float escala = camara.camera.orthographicSize / 7.5f;
							popup.transform.localScale = new Vector3( escala, escala, escala );
							( popup.GetComponent( typeof(ControladorPopupNiveles) ) as ControladorPopupNiveles ).escenario = ( objetoTocado.GetComponent( typeof(Circulo) ) as Circulo ).escenario;
							( popup.GetComponent( typeof(ControladorPopupNiveles) ) as ControladorPopupNiveles ).stage = ( objetoTocado.GetComponent( typeof(Circulo) ) as Circulo ).stage;
							( popup.GetComponent( typeof(ControladorPopupNiveles) ) as ControladorPopupNiveles ).numero = ( objetoTocado.GetComponent( typeof(Circulo) ) as Circulo ).numeroPantalla;
						}
					}
				}
			}
		}
	}
	
}

/*
 * Shows one bonus popup. On Start it colors its three texts to suit the sky, puts them on the
 * popup sorting layer, and pins itself to the camera. It awards Bonus.contador × puntajeBonus ×
 * Bonus.repeticion points and picks a random praise word from a tier chosen by Bonus.repeticion.
 * It then raises the tier and clears the counter, so each popup uses up the bonus gathered so far.
 * Update ties its size to the camera zoom, reproducirSonido plays the clip for the chosen word,
 * and destruirBonus removes the popup.
 */
using UnityEngine;

[System.Serializable]
public class ControladorBonus : MonoBehaviour {
	
	public AudioClip[] sonidos;
	
	private GameObject main;
	
	private string[] palabras;
	
	private int incremento;
	
	private int random;
	
	private AudioClip sonido;
	
	private string palabra;
	
	private GameObject camara;
	
	public virtual void Awake(){
		main = GameObject.Find( "MainController" );
		camara = GameObject.Find( "Main Camera" );
	}
	
	public virtual void Start(){
		Transform tmpPalabra = transform.FindChild( "palabraBonus" );
		Transform tmpTexto = transform.FindChild( "textoBonus" );
		Transform tmpPuntosBonus = transform.FindChild( "textoCantidadPuntosBonus" );
		Color colorFuerte;
		Color colorDebil;
		if ( Bonus.coloresClaros )
		{
			colorFuerte = new Color( 0, 0, 0, 1 );
			colorDebil = new Color( 0.26f, 0.26f, 0.26f, 1 );
		}
		else
		{
			colorFuerte = new Color( 1, 1, 1, 1 );
			colorDebil = new Color( 0.874f, 0.874f, 0.81f, 1 );
		}
		( tmpPalabra.GetComponent( typeof(TextMesh) ) as TextMesh ).color = colorFuerte;
		( tmpTexto.GetComponent( typeof(TextMesh) ) as TextMesh ).color = colorDebil;
		( tmpPuntosBonus.GetComponent( typeof(TextMesh) ) as TextMesh ).color = colorDebil;
		tmpPalabra.renderer.sortingLayerName = "popup";
		tmpTexto.renderer.sortingLayerName = "popup";
		tmpPuntosBonus.renderer.sortingLayerName = "popup";
		// Worked out before repeticion goes up: with contador 4, puntajeBonus 50 and repeticion 2,
		// the popup awards 400.
		int puntos = Bonus.contador * ( main.GetComponent( typeof(Bonus) ) as Bonus ).puntajeBonus * Bonus.repeticion;
		// A three-slot string array that grupoPalabras fills.
		palabras = ( (string[]) new UnityScript.Lang.Array(3).ToBuiltin( typeof(string) ) );
		transform.parent = GameObject.Find( "Main Camera" ).transform;
		transform.localPosition = new Vector3( -1, -5, 1 );
		( tmpTexto.GetComponent( typeof(TextMesh) ) as TextMesh ).text = "Bonus x" + Bonus.repeticion;
		grupoPalabras();
		( tmpPuntosBonus.GetComponent( typeof(TextMesh) ) as TextMesh ).text = "+" + puntos;
		// Integer Random.Range excludes 3, so the index is 0, 1 or 2.
		random = Random.Range( 0, 3 );
		palabra = palabras[random];
		( tmpPalabra.GetComponent( typeof(TextMesh) ) as TextMesh ).text = palabra;
		Score.score += puntos;
		animation.Play( );
		// The next popup moves to a higher word tier; from 3 upward the words stay the same.
		Bonus.repeticion++;
		Bonus.contador = 0;
	}
	
	public virtual void Update(){
		// Scale is 1 at orthographicSize 6.5 and doubles at 13, so the popup's apparent size stays
		// fixed.
		float escalacionDinamica = camara.camera.orthographicSize / 6.5f;
		transform.localScale = new Vector3(escalacionDinamica, escalacionDinamica, escalacionDinamica);
	}
	
	public virtual void destruirBonus(){
		Destroy( gameObject );
	}
	
	public virtual void reproducirSonido(){
		audio.pitch = 0.7f;
		// Each word maps to a fixed slot in sonidos, so the array needs nine clips in this order;
		// a word that matches none of them keeps the earlier clip.
		if ( palabra == "cool" )
			sonido = sonidos[0];
		if ( palabra == "nice" )
			sonido = sonidos[1];
		if ( palabra == "super" )
			sonido = sonidos[2];
		if ( palabra == "awesome" )
			sonido = sonidos[3];
		if ( palabra == "brilliant" )
			sonido = sonidos[4];
		if ( palabra == "great" )
			sonido = sonidos[5];
		if ( palabra == "excelent" )
			sonido = sonidos[6];
		if ( palabra == "you rock" )
			sonido = sonidos[7];
		if ( palabra == "amazing" )
			sonido = sonidos[8];
		audio.clip = sonido;
		// Sound plays only when the stored sonidos preference is exactly 1; a missing key reads as
		// 0.
		if ( PlayerPrefs.GetInt( "sonidos" ) == 1 )
			audio.Play( );
	}
	
	public virtual void grupoPalabras(){
		// Repetition 1 gives the mild words, 2 the middle set, and 3 or more the strongest; any
		// other value, such as 0, also falls back to the strongest set.
		if ( Bonus.repeticion == 1 )
		{
			palabras[0] = "cool";
			palabras[1] = "nice";
			palabras[2] = "super";
		}
		else if ( Bonus.repeticion == 2 )
		{
			palabras[0] = "awesome";
			palabras[1] = "brilliant";
			palabras[2] = "great";
		}
		else if ( Bonus.repeticion >= 3 )
		{
			palabras[0] = "excelent";
			palabras[1] = "you rock";
			palabras[2] = "amazing";
		}
		else
		{
			palabras[0] = "excelent";
			palabras[1] = "you rock";
			palabras[2] = "amazing";
		}
	}
	
	public virtual void Main(){
	}
	
}

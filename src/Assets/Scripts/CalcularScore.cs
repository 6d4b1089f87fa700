/*
 * Counts the level score up on a TextMesh, then awards stars and saves progress. The calcularScore
 * coroutine sets calcular 0.2 s after it starts, and from then on Update advances the count by one
 * step per frame. When the count reaches Score.score, Update plays a win or lose sound. On a win
 * it starts mostrarEstrellas, which plays one animation for each threshold reached on the
 * Itinerario component. It then fades in the options backdrop through mostrarOpciones, keeps the
 * best star count in PlayerPrefs and queues an interstitial.
 */
using UnityEngine;
using System.Collections;

public class CalcularScore : MonoBehaviour {

	public AudioClip sonidoGanar;
	public AudioClip sonidoPerder;
	public AudioClip sonidoDeConteo;
	public Sprite spriteLevelFailed;

	bool calcular;
	GameObject score;
	GameObject main;
	int i;

	GameObject estrella1;
	GameObject estrella2;
	GameObject estrella3;

	float rango;

	int puntajeNecesario;

	// Use this for initialization
	void Start () {
		calcular = false;
		score = GameObject.Find("textoScore");
		i = 0;
		main = GameObject.Find("MainController");

	}

	IEnumerator mostrarIntersticial(){
		yield return new WaitForSeconds(0.2f);

		StartAppHandler.mostrarIntersticial();

	
	}

	// Update is called once per frame
	void Update () {
		 puntajeNecesario = ((Itinerario) main.GetComponent(typeof(Itinerario))).puntajeUnaEstrella;
		if (calcular) {
			// rango is about one percent of the score. The counter steps by 100 while it is at
			// most rango below the score, then by 1. For example, a score of 1000 gives rango 10,
			// so the counter shows 0, 100 … 900 and then reaches 1000.
			rango =  Mathf.Round(Score.score*1/100);
			if (i<= Score.score-rango) {

				((TextMesh)score.GetComponent(typeof(TextMesh))).text = i.ToString();
						sonidoConteo ();
						i = i + 100;
					} else if (i <= Score.score){
				((TextMesh)score.GetComponent(typeof(TextMesh))).text = i.ToString();
						sonidoConteo();
						i = i + 1;
					}

			// A 100-step can pass the score, so the exact score is written here. Clearing calcular
			// makes this ending run only once.
			if(i >= Score.score){
				((TextMesh)score.GetComponent(typeof(TextMesh))).text = Score.score.ToString();

				// Winning only needs the one-star threshold, which is read again every frame.
				if(Score.score >=puntajeNecesario){

					ReproducirSonido.sonido(sonidoGanar, transform.position);
					StartCoroutine("mostrarEstrellas");
				}else{
					ReproducirSonido.sonido(sonidoPerder, transform.position);
				}

				calcular = false;


			}

			
		}





	
	}

	IEnumerator calcularScore(){

		yield return new WaitForSeconds(0.2f);
		calcular = true;


	}

	IEnumerator mostrarEstrellas(){

		int estrella = 0;

		int puntosParaEstrella1 = ((Itinerario) main.GetComponent(typeof(Itinerario))).puntajeUnaEstrella;
		int puntosParaEstrella2 = ((Itinerario) main.GetComponent(typeof(Itinerario))).puntajeDosEstrellas;
		int puntosParaEstrella3 = ((Itinerario) main.GetComponent(typeof(Itinerario))).puntajeTresEstrellas;

		// Each threshold reached waits 0.8 s and then plays its star. With ascending thresholds,
		// mostrarOpciones is started only at the highest star reached, so it runs once.
		if (Score.score >= puntosParaEstrella1){

			yield return new WaitForSeconds(0.8f);
			animation.Play("estrella1");

			if(Score.score < puntosParaEstrella2)
				StartCoroutine(mostrarOpciones());

			estrella = 1;
													
													   

		}

		if (Score.score >=puntosParaEstrella2) {
			yield return new WaitForSeconds(0.8f);
			animation.Play("estrella2");

			if(Score.score < puntosParaEstrella3)
				StartCoroutine(mostrarOpciones());
			
			estrella = 2;
		
		
		}

		if (Score.score >=puntosParaEstrella3) {

			yield return new WaitForSeconds(0.8f);
			animation.Play("estrella3");
			estrella = 3;

			StartCoroutine(mostrarOpciones());
		
		}

		//guardo el estado
		string nivelActual = Application.loadedLevelName;
		// Scene names are split at the first underscore, so Level_5 gives 5. The stored nivel_5
		// value only ever rises, because of Mathf.Max.
		string[] res = nivelActual.Split("_"[0]);

		int numeroNivel = int.Parse(res[1]);

		PlayerPrefs.SetInt("nivel_"+numeroNivel,Mathf.Max(estrella,PlayerPrefs.GetInt("nivel_"+numeroNivel)));

		StartCoroutine("mostrarIntersticial");
		
	}

	IEnumerator mostrarOpciones(){

		yield return new WaitForSeconds(0.8f); 
		GameObject fondo = GameObject.Find("fondoFinNivel");
		float rate = 0.5f;
		Color colorF = fondo.renderer.material.color;
		colorF.a= rate;
		fondo.renderer.material.color = colorF;


		float aux =0.5f; 

		// Alpha rises from 0.5 by 0.02 each frame, which takes about 25 frames. Afterwards it is
		// set to exactly 1, because the float steps may not land on 1.
		while(aux <1){

			Color color = fondo.renderer.material.color;
			color.a= aux;
			fondo.renderer.material.color = color;
			yield return null;
			aux+= 0.02f;
	
		}


		float nuevo_alpha = 1; 
		Color color2 = fondo.renderer.material.color;
		color2.a = nuevo_alpha;
		fondo.renderer.material.color = color2;

		fondo.animation.Play("aparecerOpciones");
	
		GameObject text = GameObject.Find("textoScore");
		((TextMesh)text.GetComponent(typeof(TextMesh))).text = ((TextMesh)score.GetComponent(typeof(TextMesh))).text;

		((PantallaFin) GameObject.Find("nivelCompletado").GetComponent(typeof(PantallaFin))).animar ();

		yield return null;

	}

	public void sonidoConteo(){

		ReproducirSonido.sonido(sonidoDeConteo, transform.position);

	}


}

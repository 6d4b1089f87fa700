/*
 * Handles touches on the end-of-level buttons by raycasting each touch into the 2D world. A held
 * touch dims the button it is on. A lifted touch restores the button and acts on its collider
 * name: again reloads the level, menu loads Presentacion, next moves on and botonShare shares.
 * Moving on may show a rate popup instead, and level numbers come from the part of the scene name
 * after its underscore.
 */
using UnityEngine;

public class OpcionesFinNivel : MonoBehaviour {


public GameObject popupRate;
	// Update is called once per frame
	void Update () {


		Camera.main.orthographicSize = 6.5f;
		
		foreach(Touch touch in Input.touches){

			RaycastHit2D hit  = new RaycastHit2D();
			// A raycast with zero direction from the touch's world point finds the collider under
			// the finger.
			hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(touch.position),Vector2.zero);
			if(hit.collider){


				if(touch.phase == TouchPhase.Stationary){

					// The backdrop is never dimmed, but Ended restores alpha on whatever was hit,
					// the backdrop included.
					if(hit.collider.name != "fondoFinNivel"){
						
					
						float nuevo_alpha1 = 0.2f; 
						Color color1 = hit.collider.gameObject.renderer.material.color;
						color1.a = nuevo_alpha1;
						hit.collider.gameObject.renderer.material.color = color1;
				




					}
				}else if(touch.phase == TouchPhase.Ended){

					float nuevo_alpha = 1; 
					Color color = hit.collider.gameObject.renderer.material.color;
					color.a = nuevo_alpha;
					hit.collider.gameObject.renderer.material.color = color;

					if(hit.collider.name == "again"){

						mostrarLoading();
						Application.LoadLevel(Application.loadedLevel);

					}else if(hit.collider.name == "menu"){
						mostrarLoading();
						Application.LoadLevel("Presentacion");

					}else if(hit.collider.name == "next"){

						determinarSiguienteNivel();
					}else if(hit.collider.name == "botonShare"){

						StartCoroutine(ShareHandler.share());

					}
					
				}
				
			}
			
		}


	}

	public bool determinarPopupRate(){

		string nivelActual = Application.loadedLevelName;
		string[] res = nivelActual.Split("_"[0]);
		int nivelActualNumero = int.Parse(res[1]);
		
		if(! PlayerPrefs.HasKey("rate"))
			PlayerPrefs.SetInt("rate",0);

		int rate = PlayerPrefs.GetInt("rate");

		// From level 4 on, while the stored rate is 0, Random.Range(0,3) returns 0, 1 or 2. The
		// popup therefore shows on about one attempt in three.
		if(nivelActualNumero>=4 && rate == 0){

			int randomRate = Random.Range(0,3); 

			if(randomRate == 0){				
				
				return true;

			}
			
		}
		
		return false;
	}

	public void determinarSiguienteNivel(){

		if(determinarPopupRate()){

			// When the popup shows, no level is loaded. The popup is parented to the Main Camera,
			// this menu's parent moves to y -150, and this script disables itself so it stops
			// reading touches.
			GameObject popupInstance = (GameObject) Instantiate(popupRate);

			popupInstance.transform.parent = GameObject.Find("Main Camera").transform;
			transform.parent.transform.localPosition = new Vector3(transform.parent.transform.localPosition.x,-150,transform.parent.transform.localPosition.z);

			enabled= false;
		

			return;
		}

		GameObject fin = GameObject.Find("Fin");

		string nivelActual = Application.loadedLevelName;
		string[] res = nivelActual.Split("_"[0]);

		int numeroNivel = int.Parse(res[1]);
	
		// For example, Level_7 loads Level_8. Any exception from the load is caught and ignored.
		string siguienteNivel = "Level_" + (numeroNivel+1);

		try{
			mostrarLoading();
			Application.LoadLevel(siguienteNivel);
		}catch(System.Exception e){

		}


	}

	/// <summary>
	/// Performs the same next-level load as determinarSiguienteNivel, without the rate popup check.
	/// </summary>
	public void cargarSiguienteNivel(){

	
		GameObject fin = GameObject.Find("Fin");

		string nivelActual = Application.loadedLevelName;
		string[] res = nivelActual.Split("_"[0]);
		
		int numeroNivel = int.Parse(res[1]);
		
		string siguienteNivel = "Level_" + (numeroNivel+1);

		try{
			mostrarLoading();
			Application.LoadLevel(siguienteNivel);
		}catch(System.Exception e){
			
		}
	
		
	}

	public void mostrarLoading(){


		GameObject loading = GameObject.Find("loadingFinNivel");
		((TextMesh) loading.GetComponent(typeof(TextMesh))).text = "loading...";
		// Deactivating this object stops touch handling while the level loads.
		gameObject.SetActive(false);

	}
}

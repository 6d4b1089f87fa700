/*
 * Button that dims to alpha 0.2 while pressed. On release it restores full alpha, plays a sound
 * and runs the camera's transicionNiveles clip backwards.
 */
using UnityEngine;

public class VolverPresentacion : MonoBehaviour {

	public AudioClip sonidoTransicion;

	void OnMouseDown()
	{
		float nuevo_alpha = 0.2f; 
		Color color = renderer.material.color;
		color.a = nuevo_alpha;
		renderer.material.color = color;
		
		
	}
	void OnMouseUp()
	{
		float nuevo_alpha = 1f; 
		Color color = renderer.material.color;
		color.a = nuevo_alpha;
		renderer.material.color = color;

		// Speed -1 with normalizedTime 1 starts the clip at its end and plays it in reverse.
		Camera.main.animation["transicionNiveles"].speed = -1;
		Camera.main.animation["transicionNiveles"].normalizedTime = 1;
		Camera.main.animation.Play ("transicionNiveles");
		ReproducirSonido.sonido(sonidoTransicion,transform.position);


	}


}

/*
 * Plays the armadoFinNivel animation when animar is called, which CalcularScore does.
 */
using UnityEngine;

public class PantallaFin : MonoBehaviour {

	GameObject pantallaFin;

	public void animar(){

		animation.Play("armadoFinNivel");	

	}

}

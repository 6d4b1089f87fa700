/*
 * Freezes game time by setting the global time scale to zero.
 */
using UnityEngine;

public class Fondo : MonoBehaviour {
	
	public virtual void setearTiempo() {
		Time.timeScale = 0;
	}
	
}

/*
 * Parents this object to the main camera at a fixed position and plays its animation; sound and
 * removal are triggered separately.
 */
using UnityEngine;

public class ControladorLowAmmo : MonoBehaviour {
	
	public virtual void Start()
	{
		transform.parent = GameObject.Find("Main Camera").transform;
		transform.position = new Vector3(36, -3, 5);
		animation.Play();
	}
	
	public virtual void reproducirSonido() {
		audio.Play();
	}
	
	public virtual void destruir() {
		Destroy(gameObject);
	}
	
}

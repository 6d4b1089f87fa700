/*
 * Attaches a checkpoint display to the camera. On Start it moves its parent under Main Camera at
 * the local origin, and each frame it scales itself with zoom (scale 1 at orthographicSize 6.5).
 * destruir removes the parent, and this object with it.
 */
using UnityEngine;

[System.Serializable]
public class Checkpoint : MonoBehaviour {
	
	private GameObject camara;
	
	public virtual void Awake(){
		camara = GameObject.Find( "Main Camera" );
	}
	
	public virtual void Start(){
		transform.parent.transform.parent = camara.transform;
		transform.parent.transform.localPosition = new Vector3(0, 0, 0);
	}
	
	public virtual void Update(){
		float cantidadEscalacion = camara.camera.orthographicSize / 6.5f;
		transform.localScale = new Vector3(cantidadEscalacion, cantidadEscalacion, cantidadEscalacion);
	}
	
	public virtual void destruir(){
		Destroy( transform.parent.gameObject );
	}
	
	public virtual void Main(){
	}
	
}

/*
 * Breaks an object apart as a coroutine. It first reparents the object to PantallaEnemigos, then
 * walks every Transform in its hierarchy. Children named ObjetoExplotable get a random force, a
 * random torque, a random spin animation and the configured gravity. All other children play a
 * blink animation.
 */
using UnityEngine;
using System.Collections;

public class ObjetoExplotable : MonoBehaviour {
	
	// explotar objeto sin proyectiles
	public int potenciaX;
	public int potenciaY;
	public int potenciaTorque;
	
	public int gravedad;
	public int puntaje;
	
	public virtual IEnumerator explotarObjeto(){
		GameObject fondoBlanco = GameObject.FindGameObjectWithTag( "PantallaEnemigos" );
		transform.parent = fondoBlanco.transform;
		Component[] objetos = GetComponentsInChildren( typeof(Transform) );
		foreach ( Component objeto in objetos )
		{
			if ( objeto.gameObject.name.Equals( "ObjetoExplotable" ) )
			{
				Rigidbody2D objRigidBody = ( objeto.GetComponent( typeof(Rigidbody2D) ) as Rigidbody2D );
				// Integer Random.Range excludes its upper bound, so x is 0 or 1 and picks one of
				// the two spin animations.
				int x = Random.Range( 0, 2 );
				objRigidBody.AddForce( new Vector2( Random.Range( - potenciaX, potenciaX ), Random.Range( - potenciaY, potenciaY ) ) );
				objRigidBody.AddTorque( Random.Range( - potenciaTorque, 0 ) );
				
				if ( x == 0 )
					objeto.animation.Play( "rotacion-izq" );
				else
					objeto.animation.Play( "rotacion-der" );
				
				objRigidBody.gravityScale = gravedad;
				// The wait sits inside the loop, so pieces launch one at a time, 1.2 s apart; each
				// piece loses its collider and is put to sleep after its own wait.
				yield return new WaitForSeconds( 1.2f );
				objRigidBody.collider2D.enabled = false;
				objRigidBody.rigidbody2D.Sleep( );
			}
			else
			{
				Animation objAnim = ( objeto.GetComponent( typeof(Animation) ) as Animation );
				objAnim.Play( "parpadeo-explotacion" );
			}
		}
	}
	
}

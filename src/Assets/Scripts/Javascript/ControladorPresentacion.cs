/*
 * Drives the title screen. It looks up the zombie, head and jaw objects once, then each frame
 * reads a single touch, raycasts it in 2D and reacts to the scope and share objects. Touching down
 * on the scope leaves a short-lived bullet hole with a gunshot. While the zombie still exists,
 * that touch also scatters the head and jaw pieces with random physics forces and then destroys
 * the zombie. Lifting the finger from the scope starts a coroutine that enables the level and
 * touch controllers on the main camera and plays the camera's "play" animation.
 */
using System;
using UnityEngine;
[Serializable]
public class ControladorPresentacion : MonoBehaviour
{
	[NonSerialized]
	public static string nivel;
	public AudioClip sonidoDisparo;
	public GameObject agujeroBala;
	private GameObject zombie;
	private GameObject cabeza;
	private GameObject mandibula;
	/// <summary>
	/// Guards mostrarNiveles: it is cleared when a lift starts the coroutine and set again about
	/// two seconds later, so lifts in between start nothing.
	/// </summary>
	private bool activo;
	
	public ControladorPresentacion()
	{
	}
	
	public virtual void Awake()
	{
		zombie = GameObject.Find("Zombie");
		cabeza = GameObject.Find("cabeza");
		mandibula = GameObject.Find("mandibula1");
	}
	
	public virtual void Start()
	{
		activo = true;
		nivel = "presentacion";
		crearCopia();
		StartAppHandler.inicializar();
	}
	
	public virtual void crearCopia()
	{
		
		GameObject presentacion = GameObject.Find("Presentacion");
		
	}
	
	public virtual void explotarCabeza()
	{
		// The animation component is removed first, so the head pieces are left to the forces
		// applied below.
		UnityEngine.Object.Destroy(zombie.animation);
		GameObject parpadoDerecho = GameObject.Find("parpadoDerecho");
		GameObject parpadoIzquierdo = GameObject.Find("parpadoIzquierdo");
		UnityEngine.Object.Destroy(parpadoDerecho);
		UnityEngine.Object.Destroy(parpadoIzquierdo);
		var partesCabeza = cabeza.transform.GetComponentsInChildren(typeof(Transform));
		float x = 0;
		float y = 0;
		float z = 0;
		// GetComponentsInChildren includes the root's own Transform, so the name check skips
		// "cabeza" itself. Each other piece gets an integer push from -3500 to 3499 sideways and 1
		// to 499 upward, plus a spin from -2500 to 2499, because the int overload of Random.Range
		// excludes its maximum.
		for (int hijo = 0; hijo < partesCabeza.Length; hijo++)
		{
			if (partesCabeza[hijo].name != "cabeza")
			{
				x = UnityEngine.Random.Range(-3500, 3500);
				y = UnityEngine.Random.Range(1, 500);
				z = UnityEngine.Random.Range(-2500, 2500);
				partesCabeza[hijo].rigidbody2D.AddForce(new Vector2(x, y));
				partesCabeza[hijo].rigidbody2D.AddTorque(z);
				// Triple gravity pulls the scattered pieces down faster.
				partesCabeza[hijo].rigidbody2D.gravityScale = 3;
			}
		}
		var partesMandibula = mandibula.transform.GetComponentsInChildren(typeof(Transform));
		for (int i = 0; i < partesMandibula.Length; i++)
		{
			if (partesMandibula[i].name != "mandibula1")
			{
				x = UnityEngine.Random.Range(-3500, 3500);
				y = UnityEngine.Random.Range(1, 500);
				z = UnityEngine.Random.Range(-2500, 2500);
				partesMandibula[i].rigidbody2D.AddForce(new Vector2(x, y));
				partesMandibula[i].rigidbody2D.AddTorque(z);
				partesMandibula[i].rigidbody2D.gravityScale = 3;
			}
		}
		// The two-second delay lets the pieces fly before the whole zombie is removed with them.
		// After that, zombie compares equal to null under Unity's check, so Update stops calling
		// this method.
		UnityEngine.Object.Destroy(zombie, 2);
	}
	
	public virtual void crearAgujero(Vector3 posicion)
	{
		GameObject agujero = (GameObject)UnityEngine.Object.Instantiate(agujeroBala, posicion, Quaternion.identity);
		var position = agujero.transform.position;
		// Depth is forced to 14 whatever world z the touch converted to.
		position.z = 14;
		agujero.transform.position = position;
		ReproducirSonido.sonido(sonidoDisparo, transform.position);
		((SpriteRenderer)agujero.GetComponent(typeof(SpriteRenderer))).sortingLayerName = "gui";
		// Each hole is removed three seconds after it is created.
		UnityEngine.Object.Destroy(agujero, 3);
	}
	
	public virtual void Update()
	{
		// Only exactly one touch is handled here; two-finger input is ignored by this script.
		if (Input.touchCount == 1)
		{
			var touch = Input.GetTouch(0);
			// A raycast with a zero direction acts as a point test at the touch's world position.
			RaycastHit2D rayo = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(touch.position), Vector2.zero);
			if (rayo.collider)
			{
				var objetoTocado = rayo.collider.gameObject;
				if (objetoTocado.name == "miraTelescopica")
				{
					if (touch.phase == TouchPhase.Began)
					{
						crearAgujero(Camera.main.ScreenToWorldPoint(touch.position));
						if (zombie != null)
						{
							explotarCabeza();
						}
					}
					else
					{
						if (touch.phase == TouchPhase.Ended)
						{
							if (activo)
							{
								activo = false;
								// The coroutine is started by its name string, so the string must
								// match the method name.
								StartCoroutine("mostrarNiveles");
							}
						}
					}
				}
				else
				{
					if (objetoTocado.name == "botonShare")
					{
						if (touch.phase == TouchPhase.Ended)
						{
							StartCoroutine(ShareHandler.share());
						}
					}
				}
			}
		}
	}
	
	public virtual System.Collections.IEnumerator mostrarNiveles()
	{
		var cam = GameObject.Find("Main Camera");
		((ControladorNiveles)cam.GetComponent(typeof(ControladorNiveles))).enabled = true;
		((ControladorTouch)cam.GetComponent(typeof(ControladorTouch))).enabled = true;
		yield return new WaitForSeconds(1);
		// Rewinding to time 0 at speed 1 makes the camera animation play forward from its start on
		// every call.
		camera.animation["play"].speed = 1;
		camera.animation["play"].normalizedTime = 0;
		camera.animation.Play("play");
		yield return new WaitForSeconds(1);
		activo = true;
	}
	
	public virtual void nivelPresentacion()
	{
		nivel = "presentacion";
	}
	
	public virtual void nivelNiveles()
	{
		nivel = "niveles";
	}
	
	public virtual void Main()
	{
	}
}

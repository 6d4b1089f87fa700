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
		
		GameObject find = GameObject.Find("Presentacion");
		
	}
	
	public virtual void explotarCabeza()
	{
		UnityEngine.Object.Destroy(zombie.animation);
		GameObject find = GameObject.Find("parpadoDerecho");
		GameObject find2 = GameObject.Find("parpadoIzquierdo");
		UnityEngine.Object.Destroy(find);
		UnityEngine.Object.Destroy(find2);
		var componentsInChildren = cabeza.transform.GetComponentsInChildren(typeof(Transform));
		float x = 0;
		float y = 0;
		float z = 0;
		int hijo;
		Component[] array;
		int i;
		for (hijo = 0; hijo < componentsInChildren.Length; hijo = hijo + 1)
		{
			if (componentsInChildren[hijo].name != "cabeza")
			{
				x = UnityEngine.Random.Range(-3500, 3500);
				y = UnityEngine.Random.Range(1, 500);
				z = UnityEngine.Random.Range(-2500, 2500);
				componentsInChildren[hijo].rigidbody2D.AddForce(new Vector2(x, y));
				componentsInChildren[hijo].rigidbody2D.AddTorque(z);
				componentsInChildren[hijo].rigidbody2D.gravityScale = 3;
			}
		}
		array = mandibula.transform.GetComponentsInChildren(typeof(Transform));
		for (i = 0; i < array.Length; i++)
		{
			if (array[i].name != "mandibula1")
			{
				x = UnityEngine.Random.Range(-3500, 3500);
				y = UnityEngine.Random.Range(1, 500);
				z = UnityEngine.Random.Range(-2500, 2500);
				array[i].rigidbody2D.AddForce(new Vector2(x, y));
				array[i].rigidbody2D.AddTorque(z);
				array[i].rigidbody2D.gravityScale = 3;
			}
		}
		UnityEngine.Object.Destroy(zombie, 2);
	}
	
	public virtual void crearAgujero(Vector3 posicion)
	{
		GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(agujeroBala, posicion, Quaternion.identity);
		int num = 14;
		var position = gameObject.transform.position;
		position.z = num;
		gameObject.transform.position = position;
		ReproducirSonido.sonido(this.sonidoDisparo, transform.position);
		((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).renderer.sortingLayerName = "gui";
		UnityEngine.Object.Destroy(gameObject, 3);
	}
	
	public virtual void Update()
	{
		if (Input.touchCount == 1)
		{
			var touch = Input.GetTouch(0);
			RaycastHit2D rayo = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(touch.position), Vector2.zero);
			if (rayo.collider)
			{
				var g = rayo.collider.gameObject;
				if (g.name == "miraTelescopica")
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
								StartCoroutine("mostrarNiveles");
							}
						}
					}
				}
				else
				{
					if (g.name == "botonShare")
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

/*
 * Runs the tutorial in steps: jump, weapons button, tapping an object, tapping the tutorial
 * zombie, then a ready message. Most step coroutines wait, drop Time.timeScale to 0.0001 to nearly
 * freeze play, and show their text with an animation sped up by the inverse factor so it still
 * plays at normal pace. The matching touch in Update sets that step's flag, usually restores
 * timeScale 1, and starts the next coroutine. Once the ready message finishes, the next Update
 * starts enemy spawning and destroys this object. A lose screen is created if the tutorial has not
 * been won when duracionMaxima elapses.
 */
using System;
using UnityEngine;
[Serializable]
public class Tutorial : MonoBehaviour
{
	public GameObject pantallaPerder;
	public int duracionMaxima;
	public GameObject zombie;
	private bool etapaJump;
	private bool etapaCaja;
	private bool etapaWeapon;
	private bool etapaZombie;
	private string current;
	private GameObject textoJump;
	private GameObject textoWeapon;
	private GameObject textoCaja;
	private GameObject textoZombie;
	private GameObject textoReady;
	private GameObject camara;
	private bool tutorialGanado;
	private GameObject fondoNegro;
	private GUITexture botonSaltar;
	private GameObject botonWeapons;
	private bool tutorialComenzado;
	/// <summary>
	/// Every Transform under the character, including its root, filled in Start and used by
	/// cambiarLayerPersonaje.
	/// </summary>
	private Component[] partes;
	
	public Tutorial()
	{
	}
	
	public virtual void Awake()
	{
		current = "jump";
		fondoNegro = GameObject.Find("fondoTutorial");
		textoJump = GameObject.Find("textoJump");
		textoWeapon = GameObject.Find("textoWeapon");
		textoCaja = GameObject.Find("textoObjects");
		textoReady = GameObject.Find("textoReady");
		textoZombie = GameObject.Find("tapTheZombie");
		camara = GameObject.Find("Main Camera");
		textoJump.SetActive(false);
		textoWeapon.SetActive(false);
		textoCaja.SetActive(false);
		textoReady.SetActive(false);
		textoZombie.SetActive(false);
		tutorialGanado = false;
		botonSaltar = GameObject.Find("botonSaltar").guiTexture;
		botonWeapons = GameObject.Find("botonWeapons");
		((WeaponSwitch)botonWeapons.GetComponent(typeof(WeaponSwitch))).enabled = false;
	}
	
	public virtual void Start()
	{
		crearZombie();
		// Parented to the camera 10 units ahead, so the tutorial overlay follows the view.
		transform.parent = camara.transform;
		transform.localPosition = new Vector3(0, 0, 10);
		// Invoke counts scaled time, so the periods at timeScale 0.0001 barely advance this limit.
		Invoke("perderTutorial", duracionMaxima);
		StartCoroutine("mostrarJump");
		partes = GameObject.Find("PersonajeAnimado").transform.GetComponentsInChildren(typeof(Transform));
	}
	
	public virtual void cambiarLayerPersonaje(string capa)
	{
		for (int i = 0; i < partes.Length; i++)
		{
			// Only parts that have a SpriteRenderer get the new sorting layer.
			if (partes[i].gameObject.GetComponent(typeof(SpriteRenderer)))
			{
				partes[i].renderer.sortingLayerName = capa;
			}
		}
	}
	
	public virtual void crearZombie()
	{
		zombie = (GameObject)UnityEngine.Object.Instantiate(zombie);
		// The field now holds the clone. Update matches the tap by the name
		// "zombieTutorial(Clone)", so the prefab must be named zombieTutorial.
		zombie.transform.position = new Vector3(90, 2, 5);
	}
	
	public virtual void Update()
	{
		if (tutorialGanado)
		{
			// Destroy takes effect at the end of the frame, so the rest of this Update still runs
			// once more.
			StopAllCoroutines();
			Itinerario.mostrarTutorial = false;
			Spawn.crear = true;
			UnityEngine.Object.Destroy(gameObject);
		}
		if (etapaCaja)
		{
			textoCaja.SetActive(false);
		}
		Touch[] touches = Input.touches;
		for (int i = 0; i < touches.Length; i++)
		{
			RaycastHit2D rayo = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(touches[i].position), Vector2.zero);
			// Began touches that hit a collider are checked against the object and the zombie. Any
			// other touch, including a Began touch that misses, is tested against the GUI buttons.
			if (touches[i].phase == TouchPhase.Began && rayo.collider)
			{
				GameObject objetoTocado = rayo.collider.gameObject;
				if (objetoTocado.name == "Objeto")
				{
					// Each step flag makes its step fire only once.
					if (!etapaCaja)
					{
						etapaCaja = true;
						Time.timeScale = 1;
						textoCaja.SetActive(false);
						((WeaponSwitch)botonWeapons.GetComponent(typeof(WeaponSwitch))).enabled = true;
						StartCoroutine("mostrarZombie");
					}
				}
				else
				{
					if (objetoTocado.name == "zombieTutorial(Clone)")
					{
						if (!etapaZombie)
						{
							etapaZombie = true;
							textoZombie.SetActive(false);
							Time.timeScale = 1;
							StartCoroutine("mostrarReady");
						}
					}
				}
			}
			else
			{
				if (botonSaltar.HitTest(touches[i].position))
				{
					// tutorialComenzado keeps a jump tap from counting before the jump text has
					// appeared.
					if (!etapaJump && tutorialComenzado)
					{
						Time.timeScale = 1;
						((AnimatorPersonaje)GameObject.Find("PersonajeAnimado").GetComponent(typeof(AnimatorPersonaje))).saltar = true;
						etapaJump = true;
						textoJump.SetActive(false);
						StartCoroutine("mostrarWeapons");
					}
				}
				else
				{
					if (botonWeapons.guiTexture.HitTest(touches[i].position))
					{
						textoWeapon.SetActive(false);
						if (!etapaWeapon)
						{
							etapaWeapon = true;
							StartCoroutine("mostrarCajas");
							print("apreto");
						}
					}
				}
			}
		}
	}
	
	public virtual System.Collections.IEnumerator mostrarJump()
	{
		yield return new WaitForSeconds(3);
		// The speed is divided by the current time scale and the result is kept, so the division
		// compounds across calls. At timeScale 1 the speed is unchanged.
		fondoNegro.animation["fondoTutorial"].speed /= Time.timeScale;
		fondoNegro.animation.Play("fondoTutorial");
		yield return new WaitForSeconds(1);
		tutorialComenzado = true;
		textoJump.SetActive(true);
		// Play is nearly frozen, not stopped. At this scale, waits and the Invoke timer run 10,000
		// times slower.
		Time.timeScale = 0.0001f;
		// Dividing by 0.0001 multiplies the clip speed by 10,000, cancelling the slowed time so
		// the text animates at normal pace.
		textoJump.animation["jump"].speed /= Time.timeScale;
		textoJump.animation.Play("jump");
	}
	
	public virtual System.Collections.IEnumerator mostrarWeapons()
	{
		yield return new WaitForSeconds(2);
		Time.timeScale = 0.0001f;
		textoWeapon.SetActive(true);
		((WeaponSwitch)botonWeapons.GetComponent(typeof(WeaponSwitch))).enabled = true;
		textoWeapon.animation["weapon"].speed /= Time.timeScale;
		textoWeapon.animation.Play("weapon");
	}
	
	public virtual System.Collections.IEnumerator mostrarCajas()
	{
		yield return new WaitForSeconds(2.5f);
		// Skips the objects hint if the object was already tapped during the wait.
		if (!etapaCaja)
		{
			textoCaja.SetActive(true);
			Time.timeScale = 0.0001f;
			textoCaja.animation["objects"].speed /= Time.timeScale;
			textoCaja.animation.Play("objects");
			((WeaponSwitch)botonWeapons.GetComponent(typeof(WeaponSwitch))).enabled = false;
		}
	}
	
	public virtual System.Collections.IEnumerator mostrarZombie()
	{
		// Runs only while the zombie clone still exists under Unity's null check.
		if (zombie != null)
		{
			yield return new WaitForSeconds(3);
			Time.timeScale = 0.0001f;
			textoZombie.SetActive(true);
			textoZombie.animation["tapTheZombie"].speed /= Time.timeScale;
			textoZombie.animation.Play("tapTheZombie");
		}
	}
	
	public virtual System.Collections.IEnumerator mostrarReady()
	{
		yield return new WaitForSeconds(1);
		textoReady.SetActive(true);
		textoReady.animation["ready"].speed /= Time.timeScale;
		textoReady.animation.Play("ready");
		// Starting at the end with speed -1 plays the fade backward, undoing the darkening from
		// mostrarJump.
		fondoNegro.animation["fondoTutorial"].normalizedTime = 1;
		fondoNegro.animation["fondoTutorial"].speed = -1;
		fondoNegro.animation.Play("fondoTutorial");
		yield return new WaitForSeconds(2);
		tutorialGanado = true;
	}
	
	public virtual void setZombie()
	{
		// Marks the zombie step as done from outside, so a later tap on the zombie no longer
		// starts mostrarReady.
		etapaZombie = true;
	}
	
	public virtual void perderTutorial()
	{
		if (!tutorialGanado)
		{
			var pantalla = (GameObject)UnityEngine.Object.Instantiate(pantallaPerder);
			((TextMesh)pantalla.transform.FindChild("textoPantallaPerder").GetComponent(typeof(TextMesh))).text = "Please try again!";
		}
	}
	
	public virtual void Main()
	{
	}
}

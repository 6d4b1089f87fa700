/*
 * Drives the player character's jump, grounding and animator parameters, and ramps up the main
 * camera's scroll speed. Input in Update only sets the saltar flag. FixedUpdate checks grounding,
 * applies the jump force to the parent object's Rigidbody2D, and feeds the camera speed and
 * grounding into the Animator. The script sits on a child of the character, and the parent holds
 * the physics body.
 */
using System;
using UnityEngine;

[Serializable]
public class AnimatorPersonaje : MonoBehaviour
{
	public float alturaSalto;
	public float fuerzaHorizontalSalto;
	public float aceleracion;
	public float velocidadMaxima;

	[HideInInspector]
	public bool grounded;

	[HideInInspector]
	public Animator anim;

	private bool jumping;
	private GameObject groundCheck;
	private GameObject groundCheck2;
	private GameObject groundCheck3;
	private GameObject personaje;
	private GUITexture botonSaltar;
	private GameObject camara;

	[HideInInspector]
	public bool saltar;

	private GameObject sombra;

	public virtual void Awake()
	{
		camara = GameObject.Find("Main Camera");
		personaje = transform.parent.gameObject;
		sombra = GameObject.Find("sombraPersonaje");
		anim = (Animator)GetComponent(typeof(Animator));
		groundCheck = transform.FindChild("ground").gameObject;
		groundCheck2 = transform.FindChild("ground2").gameObject;
		groundCheck3 = transform.FindChild("ground3").gameObject;
		botonSaltar = GameObject.Find("botonSaltar").guiTexture;
	}

	public virtual void Start()
	{
		var color = botonSaltar.guiTexture.color;
		color.a = 0.3f;
		botonSaltar.guiTexture.color = color;
	}

	public virtual void FixedUpdate()
	{
		// Each linecast runs from this transform to a child marker and hits only the named layer,
		// through the bit mask 1 << layer. The third marker tests the "Enemigo" layer, so standing
		// on an enemy also counts as grounded.
		grounded = Physics2D.Linecast(transform.position, groundCheck.transform.position, 1 << LayerMask.NameToLayer("Ground"));

		if (!grounded)
			grounded = Physics2D.Linecast(transform.position, groundCheck2.transform.position, 1 << LayerMask.NameToLayer("Ground"));

		if (!grounded)
			grounded = Physics2D.Linecast(transform.position, groundCheck3.transform.position, 1 << LayerMask.NameToLayer("Enemigo"));

		// A pending saltar is kept while airborne, so a press in the air jumps on landing. A touch
		// sets jumping and saltar together, so the next step only clears jumping and the force
		// comes one step later.
		if (saltar && grounded && !jumping) {
			personaje.rigidbody2D.AddForce(new Vector2(fuerzaHorizontalSalto, alturaSalto));
			saltar = false;
			jumping = true;
		} else
			jumping = false;
		
		anim.SetBool("grounded", grounded);
		var velocidadCamara = ((ControladorCamara)camara.GetComponent(typeof(ControladorCamara)))
			.velocidadCamara;

		anim.SetFloat("speed", velocidadCamara);
		if (((ControladorCamara)camara.GetComponent(typeof(ControladorCamara))).moverse) {
			// For example, with aceleracion 0.1 and velocidadMaxima 1, a speed of 0.95 becomes
			// 1.05, and the next step clamps it back to 1.
			if (velocidadCamara < velocidadMaxima)
				((ControladorCamara)camara.GetComponent(typeof(ControladorCamara))).velocidadCamara = ((ControladorCamara)camara.GetComponent(typeof(ControladorCamara)))
				.velocidadCamara + aceleracion;
			else if (velocidadCamara > velocidadMaxima)
				((ControladorCamara)camara.GetComponent(typeof(ControladorCamara))).velocidadCamara = velocidadMaxima;
		}

		anim.SetBool("jumping", !grounded);
	}

	public virtual void Update()
	{
		// The shadow sprite is shown only while the character's local y is at or below -3.5.
		if (personaje.transform.localPosition.y > -3.5f) {
			if (((SpriteRenderer)sombra.GetComponent(typeof(SpriteRenderer))).enabled)
				((SpriteRenderer)sombra.GetComponent(typeof(SpriteRenderer))).enabled = false;
		} else if (!((SpriteRenderer)sombra.GetComponent(typeof(SpriteRenderer))).enabled)
			((SpriteRenderer)sombra.GetComponent(typeof(SpriteRenderer))).enabled = true;

		foreach (Touch touch in Input.touches) {
			if (botonSaltar.HitTest(touch.position) && grounded && touch.phase == TouchPhase.Began) {
				//Pausa: Si el tiempo es igual a cero el juego esta pausado:
				if (Time.timeScale == 1) {
					var color2 = botonSaltar.guiTexture.color;
					color2.a = 0.2f;
					botonSaltar.guiTexture.color = color2;
					jumping = true;
					saltar = true;
				}
			} else if (touch.phase == TouchPhase.Ended) {
				var color = botonSaltar.guiTexture.color;
				color.a = 0.3f;
				botonSaltar.guiTexture.color = color;
			}
		}

		if (Input.GetKeyDown(KeyCode.Space)) {
			print("salto");
			saltar = true;
		}
	}

	public virtual void Main()
	{
	}
}

using System;
using UnityEngine;

[Serializable]
public class EncenderEnemigo : MonoBehaviour
{
	
	[HideInInspector]
	public bool prendido;//cuando sea true empezara la animacion a destruirlo
	private Component[] todos;							//para devolver los componentes
	private float contadorColor;
	private ParticleSystem fuego;

	/// <summary>
	/// Enabling sets the parent on fire. It starts the particles, marks the parent Zombie as
	/// burning and not attacking, and zeroes the parent Enemigo's speed and aggression.
	/// </summary>
	public virtual void  OnEnable ()
	{
		//activo las particulas de fuego
		fuego = (ParticleSystem)GetComponent (typeof(ParticleSystem));//tomo el sistema de particulas
		fuego.Play ();

		contadorColor = 0;
		prendido = true;//al inicializarse se prende

		// The result includes the "Partes" container itself, which Update skips by name.
		GameObject partes = transform.parent.FindChild ("Partes").gameObject;		//tomo la colección de partes del zombie
		todos = partes.transform.GetComponentsInChildren (typeof(Transform));					//obtengo objetos de la coleccion
		((Zombie)transform.parent.gameObject.GetComponent (typeof(Zombie))).prendido = true;	//prendo al zombie
		((Zombie)transform.parent.gameObject.GetComponent (typeof(Zombie))).atacar = false;	//evito atacar
		((Enemigo)transform.parent.gameObject.GetComponent (typeof(Enemigo))).velocidad = 0;	//velocidad del zombie se hace cero
		((Enemigo)transform.parent.gameObject.GetComponent (typeof(Enemigo))).poderAgresion = 0;//poder de agresion se hace cero

	}

	public virtual void  Update ()
	{
		if (prendido) {
			contadorColor += 0.3f;
			foreach (Component partesCuerpo in todos) {					//toco cada parte del cuerpo
				if (partesCuerpo.gameObject.name != "Partes") {			//para no tocar al contenedor de las partes
					SpriteRenderer spr = (SpriteRenderer)partesCuerpo.gameObject.GetComponent (typeof(SpriteRenderer));//le saco el spriterender
					if (spr != null) {
						Color min = Color.white;							//color inicial, no quemado
						Color max = Color.black;							//color final, totalmente quemado
						// Uses this frame's deltaTime, not accumulated time, so the pace depends
						// on frame rate. At 0.3 per frame and 1/60 s, quemado reaches 1 after 200
						// frames.
						float quemado = contadorColor * Time.deltaTime;
						if (quemado < 1)
							spr.color = Color.Lerp (min, max, quemado);															//cambia el sprite gradualmente
						else{//si el color ya se acabo
							// Once quemado reaches 1, the particles stop and the sprites keep
							// their last color.
							fuego.Stop();
						}
					}
				}
			}
		}
	}
}

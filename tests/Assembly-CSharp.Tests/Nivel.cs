// A level's common objects, as its scripts look them up: the camera, the GUI, the character and its buttons.
using UnityEngine;

static class Nivel
{
	public static GameObject Nuevo(string nivel = "Level_1")
	{
		GameObject camara = Escena.Nueva(nivel);
		camara.AddComponent<Animation>();
		camara.AddComponent<ControladorCamara>();
		Escena.Obj("GUI");
		Escena.Obj("ObjetosPantalla");
		Escena.Obj("MainController", typeof(Itinerario));
		// The character starts at x -4 with no gravity, so it stays put unless a test turns
		// gravity back on.
		GameObject personaje = Escena.Tocable("Personaje", -4, 0, typeof(Rigidbody2D), typeof(Personaje));
		personaje.rigidbody2D.gravityScale = 0;
		GameObject animado = Escena.Hijo(personaje, "PersonajeAnimado", typeof(Animator), typeof(AnimatorPersonaje));
		// All three ground checks sit 1.5 below the character's centre.
		foreach (string pie in new[] { "ground", "ground2", "ground3" })
			Escena.Hijo(animado, pie).transform.localPosition = new Vector3(0, -1.5f, 0);
		Escena.Obj("sombraPersonaje", typeof(SpriteRenderer));
		Escena.Boton("botonSaltar", 0.05f, 0.05f);
		Escena.Boton("botonPausa", 0.95f, 0.95f);
		Escena.Boton("botonWeapons", 0.95f, 0.05f);
		// Both are static; reset so every level starts with the gun and a score of 0.
		WeaponSwitch.current = "gun";
		Score.score = 0;
		return camara;
	}

	// A wide ground under the character.
	public static GameObject Suelo()
	{
		// A radius of 1000 centred at y -1001.5 puts the circle's top at y -1.5, level with the
		// feet.
		GameObject suelo = Escena.Tocable("suelo", 0, -1001.5f);
		suelo.GetComponent<CircleCollider2D>().radius = 1000;
		// On the Ground layer, so the ground checks count it as floor.
		suelo.layer = LayerMask.NameToLayer("Ground");
		return suelo;
	}

	// The level's options, with the sky, the weather and the title that they look up.
	public static OpcionesNivel Opciones()
	{
		Camera.main.gameObject.AddComponent<ControlCielo>();
		OpcionesNivel opciones = Escena.Obj("opciones", typeof(OpcionesNivel)).GetComponent<OpcionesNivel>();
		foreach (string nombre in new[] { "nieve", "storm", "niebla", "rain" }) Escena.Obj(nombre);
		Escena.Obj("NombreEscenario", typeof(GUIText), typeof(Animation), typeof(NombreEscenario));
		return opciones;
	}
}

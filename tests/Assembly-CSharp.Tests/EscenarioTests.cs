/*
 * Builds background pieces and old mouse-driven menu buttons on a bare level, runs time forward
 * and checks what the engine classes record: animations played, sounds played at a point, particle
 * systems playing, sorting layers, GUIText text and the loaded level's name.
 */
using UnityEngine;
using Xunit;

// The scenery and the old menus.
public class EscenarioTests
{
	[Fact]
	public void TormentaSolRojoFuegosYParticulasAnimanElFondo()
	{
		GameObject camara = Nivel.Nuevo();
		PlayerPrefs.SetInt("sonidos", 1);
		GameObject tormenta = Escena.Obj("storm", typeof(Animation), typeof(Storm));
		GameObject sol = Escena.Obj("sol", typeof(Sol));
		// subir is turned on; after 5.1 s the sun's y is 0.51, to two decimals.
		sol.GetComponent<Sol>().subir = true;
		GameObject rojo = Escena.Obj("rojo", typeof(Animation), typeof(Rojo));
		rojo.tag = "rojo";
		GameObject otroRojo = Escena.Obj("rojo2", typeof(Animation), typeof(Rojo));
		// Two objects are tagged rojo; after 5.1 s only one is left, and it has been moved under
		// the camera.
		otroRojo.tag = "rojo";
		GameObject fuegos = Escena.Obj("fuegos", typeof(Renderer), typeof(FuegoBackground));
		GameObject llama = Escena.Hijo(fuegos, "llama", typeof(ParticleSystem));
		GameObject chispas = Escena.Obj("chispas", typeof(ParticleSystem), typeof(ActivarParticulas));
		GameObject cabeza = Escena.Obj("cabeza", typeof(Animation), typeof(MoverCabeza));
		GameObject borrar = Escena.Obj("borrar", typeof(Animation), typeof(AudioSource), typeof(Borrar2));
		Host.Wait(5.1f);
		Assert.NotEmpty(tormenta.animation.played);
		// trueno is sent by hand; with sonidos at 1, it plays one sound at a point.
		tormenta.SendMessage("trueno");
		Assert.Single(AudioSource.playedAtPoint);
		Assert.Equal(0.51f, sol.transform.position.y, 2);
		Assert.Same(camara.transform, GameObject.FindGameObjectWithTag("rojo").transform.parent);
		Assert.Single(GameObject.FindGameObjectsWithTag("rojo"));
		// The flame child of fuegos is on sorting layer background3 and playing, and the sparks
		// are playing too.
		Assert.Equal("background3", llama.renderer.sortingLayerName);
		Assert.True(llama.particleSystem.isPlaying);
		Assert.True(chispas.particleSystem.isPlaying);
		Assert.Equal(WrapMode.Loop, cabeza.animation.wrapMode);

		// Once both pieces are moved to x 100, one frame is enough for their particle systems to
		// stop.
		fuegos.transform.position = new Vector3(100, 0, 0);
		chispas.transform.position = new Vector3(100, 0, 0);
		Host.Frame();
		Assert.False(llama.particleSystem.isPlaying);
		Assert.False(chispas.particleSystem.isPlaying);
		// By 10.1 s in all, the erase animation has played.
		Host.Wait(5);
		Assert.NotEmpty(borrar.animation.played);
	}

	[Fact]
	public void AutosYObjetosCirculanSeQuemanYAvisanAlAcercarse()
	{
		Nivel.Nuevo();
		PlayerPrefs.SetInt("sonidos", 1);
		Escena.Obj("Alerta", typeof(GUIText), typeof(Animation), typeof(EfectoAlerta)).guiText.enabled = false;
		GameObject trafico = Escena.Obj("trafico", typeof(AudioSource), typeof(CrearAutomoviles));
		CrearAutomoviles crear = trafico.GetComponent<CrearAutomoviles>();
		// The traffic maker gets one car prefab; within the first frame a clone of it is on
		// background2, and its sound plays by 0.5 s.
		crear.crear = true;
		crear.personaje = GameObject.Find("Personaje");
		crear.automoviles = new[] { Escena.Prefab("camioneta", typeof(Renderer)) };
		GameObject camion = Escena.Obj("camion");
		GameObject objeto = Escena.Hijo(camion, "Objeto", typeof(Rigidbody2D), typeof(Objetos));
		// Gravity scale 0 keeps the physics step from adding fall speed, so the velocity comes
		// only from the driving: -5 on x after 0.5 s, with aceleracion at 50.
		objeto.rigidbody2D.gravityScale = 0;
		Objetos o = objeto.GetComponent<Objetos>();
		o.conducir = o.prendidoFuego = o.alertarCercania = true;
		o.aceleracion = 50;
		Escena.Hijo(objeto, "Fuego", typeof(ParticleSystem));
		// The truck starts at x 50; a second and a half in, the alerta_1 warning names it camion.
		camion.transform.position = new Vector3(50, 0, 0);
		Host.Frame();
		Assert.Equal("Fuego", objeto.transform.FindChild("Fuego").renderer.sortingLayerName);
		Assert.True(objeto.transform.FindChild("Fuego").particleSystem.isPlaying);
		Assert.Equal("background2", Escena.De<Renderer>("camioneta(Clone)").sortingLayerName);
		Host.Wait(0.5f);
		Assert.True(trafico.audio.isPlaying);
		Assert.Equal(-5, objeto.rigidbody2D.velocity.x, 3);
		Host.Wait(1);
		Assert.Equal("warning : a camion is close", GameObject.Find("alerta_1").guiText.text);
	}

	[Fact]
	public void LosBotonesDeRatonDeLosMenusViejosCarganSusNiveles()
	{
		Escena.Nueva("Niveles");
		// Scene indices are Presentacion 0, Niveles 1 and Level_1 2; LoadLevel(int) maps an index
		// to its name, so ultimo_nivel 2 stands for Level_1, which the click on Again loads.
		Host.scenes.AddRange(new[] { "Presentacion", "Niveles", "Level_1" });
		PlayerPrefs.SetInt("ultimo_nivel", 2);
		GameObject camara = Camera.main.gameObject;
		camara.AddComponent<Animation>();
		GameObject volver = Escena.Tocable("volver", 4, 0, typeof(Renderer), typeof(VolverPresentacion));
		GameObject again = Escena.Tocable("again", -4, 0, typeof(Renderer), typeof(Again));
		Host.Frame();
		// With the mouse held down over volver for a frame, its material's alpha drops to 0.2.
		Input.SetMouse(Escena.EnPantalla(volver), true);
		Host.Frame();
		Assert.Equal(0.2f, volver.renderer.material.color.a, 3);
		// Releasing the button runs the camera's transicionNiveles animation backwards, at speed
		// -1.
		Input.SetMouse(Escena.EnPantalla(volver), false);
		Host.Frame();
		Assert.Equal(-1, camara.animation["transicionNiveles"].speed);
		Escena.Clic(again);
		Assert.Equal("Level_1", Application.loadedLevelName);

		// In a fresh scene named Presentacion, a click on the Menu button loads Niveles.
		Escena.Nueva("Presentacion");
		Escena.Clic(Escena.Tocable("menu", 0, 0, typeof(Renderer), typeof(Menu)));
		Assert.Equal("Niveles", Application.loadedLevelName);
	}
}

/*
 * Drives a level's end, the tutorial and the final scene through built test scenes, then checks
 * the PlayerPrefs values, objects and texts they leave behind. Terminar builds a level with an end
 * trigger and an end-screen prefab, moves the trigger onto the character and waits, so each call
 * replays the whole end path. Tutorial wires up the tutorial's texts, weapons button, zombie and
 * lose screen, then authorizes enemies before handing back the tutorial object. The tests read
 * shared statics such as Score.score, Spawn.crear and Itinerario.mostrarTutorial next to the saved
 * preferences.
 */
using UnityEngine;
using Xunit;

// The level's end, the tutorial and the final scene.
public class FinTests
{
	// Reaches the end of the level with that score; returns the end screen.
	static GameObject Terminar(string nivel, int score)
	{
		// Nivel.Nuevo builds the level and its MainController. The one-star threshold is then
		// fixed at 1000, so the star counts the test asserts are measured against a known value.
		Nivel.Nuevo(nivel);
		Itinerario itinerario = GameObject.Find("MainController").GetComponent<Itinerario>();
		itinerario.puntajeUnaEstrella = 1000;
		// The end screen is built as a scene object with named children and only later turned into
		// a prefab for Fin. The asserts look up textoScore, nivelCompletado, levelClear and
		// estrella1 to estrella3 by these names.
		GameObject pantalla = Escena.Obj("PantallaFinNivel", typeof(Animation), typeof(AnimarEstrellas), typeof(CalcularScore));
		Escena.Hijo(pantalla, "textoScore", typeof(TextMesh));
		Escena.Hijo(pantalla, "fondoFinNivel", typeof(Renderer), typeof(Animation));
		Escena.Hijo(pantalla, "nivelCompletado", typeof(Animation), typeof(PantallaFin));
		Escena.Hijo(pantalla, "levelClear", typeof(SpriteRenderer));
		for (int n = 1; n <= 3; n++) Escena.Hijo(pantalla, "estrella" + n, typeof(ParticleSystem));
		// The trigger is placed away from the character and only fired later, by moving it onto
		// the character's position.
		GameObject fin = Escena.Tocable("Fin", 30, 0, typeof(Fin));
		fin.collider2D.isTrigger = true;
		fin.GetComponent<Fin>().pantallaFin = Host.Prefab(pantalla);
		fin.GetComponent<Fin>().spriteLevelFailed = new Sprite();
		// A live zombie is placed so the test can check that reaching the end removes it.
		ZombiesTests.Zombie("zombie", 20, 0);
		// current is set to the number after the underscore in the level name; for example,
		// "Level_4" splits into "Level" and "4" and gives 4. This lets the asserts see whether the
		// end advances it.
		PlayerPrefs.SetInt("current", int.Parse(nivel.Split('_')[1]));
		// One frame lets the scene's scripts start before the score is set and the trigger is
		// moved.
		Host.Frame();
		Score.score = score;
		fin.transform.position = GameObject.Find("Personaje").transform.position;
		// The 0.4 s wait gives the end sequence time to instantiate the end-screen prefab, which
		// is then found under its clone name. If it never appeared, GameObject.Find returns null.
		Host.Wait(0.4f);
		return GameObject.Find("PantallaFinNivel(Clone)");
	}

	[Fact]
	public void AlLlegarAlFinSeGuardaElScoreSeDesbloqueaElSiguienteYSeCuentanLasEstrellas()
	{
		GameObject pantalla = Terminar("Level_4", 2500);
		Assert.Equal(2500, PlayerPrefs.GetInt("puntaje_nivel_4"));
		Assert.Equal(5, PlayerPrefs.GetInt("current"));
		Assert.False(Spawn.crear);
		Assert.Null(GameObject.Find("zombie"));
		Assert.Null(GameObject.Find("PersonajeAnimado"));
		Assert.Contains("armadoFinNivel", pantalla.animation.played);
		Assert.True(AdvertisementHandler.shown);

		// calcularScore is sent by hand. After one second the score text already shows 2500 but
		// nivel_4 is still 0, and it reaches 2 only two seconds later, so the stars are stored
		// with a delay after the text is filled.
		pantalla.SendMessage("calcularScore");
		Host.Wait(1);
		Assert.Equal("2500", pantalla.transform.FindChild("textoScore").GetComponent<TextMesh>().text);
		Assert.Equal(0, PlayerPrefs.GetInt("nivel_4"));
		Host.Wait(2);
		Assert.Equal(2, PlayerPrefs.GetInt("nivel_4"));
		// With 2500 against the 1000 threshold, only the first two star animations play, which
		// matches the two stars saved.
		Assert.Equal(new[] { "estrella1", "estrella2" }, pantalla.animation.played.FindAll(c => c.StartsWith("estrella")));
		pantalla.SendMessage("animarPrimerEstrella");
		Assert.True(GameObject.Find("estrella1").particleSystem.isPlaying);
		Host.Wait(1);
		Assert.Contains("armadoFinNivel", GameObject.Find("nivelCompletado").animation.played);

		// Played again for fewer points: the better score and stars stay.
		Score.score = 1500;
		// Replaying with 1500 and sending guardarPuntaje and calcularScore again is expected to
		// leave the stored best of 2500 and its two stars unchanged.
		GameObject.Find("Fin").SendMessage("guardarPuntaje");
		pantalla.SendMessage("calcularScore");
		Host.Wait(3);
		Assert.Equal(2500, PlayerPrefs.GetInt("puntaje_nivel_4"));
		Assert.Equal(2, PlayerPrefs.GetInt("nivel_4"));

		// A score of 500, below the one-star threshold, puts the failure sprite on levelClear and
		// leaves current at 4 instead of advancing it to 5.
		pantalla = Terminar("Level_4", 500);
		Assert.Same(GameObject.Find("Fin").GetComponent<Fin>().spriteLevelFailed, Escena.De<SpriteRenderer>("levelClear").sprite);
		Assert.Equal(4, PlayerPrefs.GetInt("current"));
		// For Level_22 the test expects current to become 1000 rather than 23.
		Terminar("Level_22", 1200);
		Assert.Equal(1000, PlayerPrefs.GetInt("current"));
	}

	// The tutorial with its texts, the weapons button and its zombie.
	static GameObject Tutorial(float duracion)
	{
		// Builds the tutorial scene: a 5-shot gun, the weapons button with its texts and icon, six
		// step texts, a tagged tutorial zombie and a lose screen, the last two as prefabs.
		// duracion is cast to int for duracionMaxima, so 2.5 would become 2.
		DisparosTests.Arma<Disparar>("gun", 5);
		GameObject armas = GameObject.Find("botonWeapons");
		WeaponSwitch ws = armas.AddComponent<WeaponSwitch>();
		ws.gunImg = new Sprite();
		ws.pantallaWeapons = Escena.Prefab("pantallaArmas");
		foreach (string hijo in new[] { "tipoArma", "ammoAmount" }) Escena.Hijo(armas, hijo, typeof(GUIText));
		Escena.Hijo(armas, "arma", typeof(GUITexture));
		foreach (string texto in new[] { "fondoTutorial", "textoJump", "textoWeapon", "textoObjects", "textoReady", "tapTheZombie" })
			Escena.Obj(texto, typeof(Animation));
		GameObject zombie = Escena.Tocable("zombieTutorial", 0, 0, typeof(ZombieTutorial));
		zombie.tag = "Enemigo";
		Escena.Hijo(Escena.Hijo(zombie, "Partes"), "brazo", typeof(Rigidbody2D));
		GameObject perder = Escena.Obj("perder");
		Escena.Hijo(perder, "textoPantallaPerder", typeof(TextMesh));
		GameObject tutorial = Escena.Obj("tutorial", typeof(Tutorial));
		tutorial.tag = "Tutorial";
		tutorial.GetComponent<Tutorial>().zombie = Host.Prefab(zombie);
		tutorial.GetComponent<Tutorial>().pantallaPerder = Host.Prefab(perder);
		tutorial.GetComponent<Tutorial>().duracionMaxima = (int)duracion;
		OpcionesNivel opciones = Nivel.Opciones();
		opciones.mostrarTutorial = true;
		opciones.gunAmmo = 5;
		opciones.ratioEnemigos = 0;
		// The level options turn the tutorial on and give a zombie prefab as the only enemy. The
		// test later checks that no copy of that zombie appears while the tutorial runs.
		opciones.enemigos = new[] { Escena.Prefab("zombie") };
		GameObject.Find("Personaje").AddComponent<AudioSource>();
		GameObject.Find("MainController").AddComponent<Spawn>();
		foreach (string nombre in new[] { "Terreno", "Tierra", "Normal" }) Escena.Obj(nombre, typeof(Renderer));
		Host.Frame();
		// autorizarEnemigos is sent after the first frame, so the check that no regular zombie
		// spawns is made with enemies authorized.
		Camera.main.SendMessage("autorizarEnemigos");
		return tutorial;
	}

	[Fact]
	public void ElTutorialGuiaSaltoArmasObjetosYZombie()
	{
		// With a 100 s limit the tutorial cannot time out during this test. Each later wait runs
		// just past the point where the next step's text is expected.
		Tutorial(100);
		GameObject objeto = Escena.Tocable("Objeto", 3, 3);
		Host.Wait(4.1f);
		Assert.NotNull(GameObject.Find("textoJump"));
		// While a text waits for its tap, the game runs at a timeScale of 0.0001, which is close
		// to paused.
		Assert.Equal(0.0001f, Time.timeScale);

		Escena.Tocar(GameObject.Find("botonSaltar"), TouchPhase.Began);
		Assert.Null(GameObject.Find("textoJump"));
		Assert.True(Escena.De<AnimatorPersonaje>("PersonajeAnimado").saltar);
		Host.Wait(2.1f);
		Assert.NotNull(GameObject.Find("textoWeapon"));
		Escena.Tocar(GameObject.Find("botonWeapons"), TouchPhase.Began);
		Assert.Null(GameObject.Find("textoWeapon"));
		Time.timeScale = 1;
		Host.Wait(2.6f);
		Assert.NotNull(GameObject.Find("textoObjects"));
		Escena.Tocar(objeto, TouchPhase.Began);
		Host.Wait(3.1f);
		Assert.NotNull(GameObject.Find("tapTheZombie"));
		Assert.Null(GameObject.Find("zombie(Clone)"));

		// The tutorial zombie's copy is moved to x = -3 and tapped twice. Two taps kill it, and
		// after 3.1 s the tutorial is gone, the flag is cleared, spawning is on and the zombie
		// copy is removed, all without showing the lose screen.
		GameObject copia = GameObject.Find("zombieTutorial(Clone)");
		copia.transform.position = new Vector3(-3, 0, 0);
		Escena.Tocar(copia, TouchPhase.Began);
		Escena.Tocar(copia, TouchPhase.Began);
		Assert.False(copia.GetComponent<ZombieTutorial>().vivo);
		Host.Wait(3.1f);
		Assert.Null(GameObject.Find("tutorial"));
		Assert.False(Itinerario.mostrarTutorial);
		Assert.True(Spawn.crear);
		Assert.Null(GameObject.Find("zombieTutorial(Clone)"));
		Assert.Null(GameObject.Find("perder(Clone)"));
	}

	[Fact]
	public void ElTutorialSePierdeAlAcabarseSuTiempo()
	{
		// A 2 s limit followed by a 2.1 s wait lets the tutorial run out of time before any step
		// is done, which brings up the lose screen with its retry text.
		Tutorial(2);
		Host.Wait(2.1f);
		Assert.Equal("Please try again!", GameObject.Find("perder(Clone)").transform.FindChild("textoPantallaPerder").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void LaEscenaFinalResaltaEscenasYMuestraElScoreFinal()
	{
		// Three renderers tagged EscenasFinal stand for the final scenes. Sending cambiarEscena 0
		// and then 1 leaves scene 0 on the Objetos layer and puts scene 1 on the popup layer, so
		// only the latest index is raised.
		Escena.Nueva("Final");
		Escena.Obj("Texto", typeof(GUIText));
		Escena.Obj("mainMenu", typeof(TextMesh));
		GameObject[] escenas = new GameObject[3];
		for (int n = 0; n < 3; n++) (escenas[n] = Escena.Obj("escena" + n, typeof(Renderer))).tag = "EscenasFinal";
		GameObject popup = Escena.Obj("popupFinal", typeof(ControladorPopupFinal));
		Escena.Hijo(popup, "score", typeof(TextMesh));
		Escena.Hijo(popup, "menu", typeof(CircleCollider2D));
		GameObject final = Escena.Obj("final", typeof(ControladorFinal));
		final.GetComponent<ControladorFinal>().escenas = escenas;
		final.GetComponent<ControladorFinal>().popup = Host.Prefab(popup);
		// The final popup adds up the saved level scores: 1000 + 234 gives the 1234 shown in its
		// text.
		PlayerPrefs.SetInt("puntaje_nivel_1", 1000);
		PlayerPrefs.SetInt("puntaje_nivel_22", 234);
		Host.Frame();
		final.SendMessage("cambiarEscena", 0);
		final.SendMessage("cambiarEscena", 1);
		final.SendMessage("cambiarTexto", "the end");
		Assert.Equal("Objetos", escenas[0].renderer.sortingLayerName);
		Assert.Equal("popup", escenas[1].renderer.sortingLayerName);
		Assert.Equal("the end", Escena.De<GUIText>("Texto").text);

		final.SendMessage("mostrarPopup");
		Host.Wait(3.1f);
		Assert.Equal("Your final score is : 1234", GameObject.Find("popupFinal(Clone)").transform.FindChild("score").GetComponent<TextMesh>().text);
		Escena.Tocar(GameObject.Find("menu"), TouchPhase.Began);
		Assert.Equal("Presentacion", Application.loadedLevelName);
	}
}

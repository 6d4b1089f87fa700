/*
 * Checks the menu's social buttons, the next and rate flow of a level's end screen, and the level
 * map with its circles, camera movement and level popup. MenuTests.Menu supplies the camera and
 * its scripts; FinDeNivel and Mapa add the objects and prefabs each flow needs, and Circulo picks
 * a map circle by its screen number. Saved progress is written to PlayerPrefs before the first
 * frame. ControladorNiveles, which Menu leaves off, is turned on before the map is checked.
 */
using UnityEngine;
using Xunit;

// Links, share and rate; the level map; the level popup.
public class MapaTests
{
	[Fact]
	public void FacebookRateYShareAbrenSusDestinos()
	{
		GameObject camara = MenuTests.Menu();
		ControlBotonera botonera = camara.GetComponent<ControlBotonera>();
		// The face and rate buttons each open their configured URL, in tap order. The share button
		// counts one share on a touch that ends.
		botonera.urlFaceAndroid = "fb://zombiedread";
		botonera.urlRateAndroid = "market://zombiedread";
		GameObject face = Escena.Tocable("botonFace", 4, -3), rate = Escena.Tocable("botonRate", 6, -3);
		GameObject share = Escena.Tocable("botonShare", 8, -3);
		Host.Frame();
		Escena.Tocar(face, TouchPhase.Began);
		Host.Wait(0.2f);
		Escena.Tocar(rate, TouchPhase.Began);
		Escena.Tocar(share, TouchPhase.Ended);
		Assert.Equal(new[] { "fb://zombiedread", "market://zombiedread" }, Application.openedURLs);
		Assert.Equal(1, ShareHandler.shares);
	}

	// The end screen of a level, with its options and the rate popup as a prefab.
	static GameObject FinDeNivel(string nivel)
	{
		// Builds a level scene whose end screen has a next button, and taps it. The rate popup is
		// handed to OpcionesFinNivel as a prefab, and two frames let the tap be handled and the
		// popup appear before the caller checks.
		Escena.Nueva(nivel);
		Escena.Obj("loadingFinNivel", typeof(TextMesh));
		GameObject pantalla = Escena.Obj("PantallaFinNivel(Clone)");
		GameObject opciones = Escena.Hijo(pantalla, "opciones", typeof(OpcionesFinNivel));
		Escena.Hijo(opciones, "next", typeof(CircleCollider2D), typeof(Renderer));
		GameObject popup = Escena.Obj("popupRate", typeof(Animation), typeof(ControladorPopupRate));
		// The rate and close buttons sit at different local positions, so each tap reaches only
		// its own button.
		Escena.Hijo(popup, "botonRate", typeof(CircleCollider2D)).transform.localPosition = new Vector3(-2, 0, -1);
		Escena.Hijo(popup, "cerrarRate", typeof(CircleCollider2D)).transform.localPosition = new Vector3(2, 0, -1);
		opciones.GetComponent<OpcionesFinNivel>().popupRate = Host.Prefab(popup);
		Host.Frame();
		Escena.Tocar(GameObject.Find("next"), TouchPhase.Ended);
		Host.Frame();
		return opciones;
	}

	[Fact]
	public void DesdeElNivel4ElPopupRateCalificaOSigueAlProximoNivel()
	{
		// At level 4, next opens the rate popup and disables the options. Rating saves rate = 1,
		// opens the store link and enables the options again after about 2 s.
		GameObject opciones = FinDeNivel("Level_4");
		Assert.False(opciones.GetComponent<OpcionesFinNivel>().enabled);
		Escena.Tocar(GameObject.Find("botonRate"), TouchPhase.Ended);
		Host.Wait(2.1f);
		Assert.Equal(1, PlayerPrefs.GetInt("rate"));
		Assert.Equal("market://details?id=com.meldaDor.ZombieDread", Application.openedURLs[0]);
		Assert.True(opciones.GetComponent<OpcionesFinNivel>().enabled);

		// Closing with a touch that begins and is then held loads Level_5, and the popup plays
		// just one animation.
		FinDeNivel("Level_4");
		GameObject popup = GameObject.Find("popupRate(Clone)");
		Escena.Tocar(GameObject.Find("cerrarRate"), TouchPhase.Began);
		Escena.Tocar(GameObject.Find("cerrarRate"), TouchPhase.Stationary);
		Host.Wait(1.1f);
		Assert.Equal("Level_5", Application.loadedLevelName);
		Assert.Single(popup.animation.played);

		// At level 3, next loads Level_4 directly and no rate popup is made.
		FinDeNivel("Level_3");
		Assert.Equal("Level_4", Application.loadedLevelName);
		Assert.Null(GameObject.Find("popupRate(Clone)"));
	}

	// The map: a scenario with three circles, the popup as a prefab.
	static GameObject Mapa()
	{
		// Builds the map: one scenario titled "the city" with three circles at local x = 10, 20
		// and 30, each with screen and stage number n. The popup gets its four texts, three stars
		// and its close and play buttons before it is made a prefab for ControladorNiveles.
		GameObject camara = MenuTests.Menu();
		GameObject escenario = Escena.Hijo(GameObject.Find("Niveles"), "escenario", typeof(ControladorEscenario));
		escenario.GetComponent<ControladorEscenario>().imgDesbloqueada = new Sprite();
		Escena.Hijo(escenario, "sprite", typeof(SpriteRenderer));
		for (int n = 1; n <= 3; n++) {
			GameObject circulo = Escena.Hijo(escenario, "circulo", typeof(CircleCollider2D), typeof(Circulo));
			circulo.tag = "Circulo";
			circulo.transform.localPosition = new Vector3(n * 10, 0, 0);
			Circulo c = circulo.GetComponent<Circulo>();
			c.numeroPantalla = c.stage = n;
			c.escenario = "the city";
			c.imgEstrella2 = new Sprite();
			c.imgBotonInactivo = new Sprite();
			Escena.Hijo(circulo, "estrellas", typeof(SpriteRenderer));
			Escena.Hijo(circulo, "sprite", typeof(SpriteRenderer), typeof(Animation));
		}
		GameObject popup = Escena.Obj("popupNiveles", typeof(Animation), typeof(ControladorPopupNiveles));
		popup.tag = "PopUpNiveles";
		foreach (string texto in new[] { "loadingLevel", "numeroPantalla", "scorePantalla", "tituloEscenario" })
			Escena.Hijo(popup, texto, typeof(TextMesh));
		for (int n = 1; n <= 3; n++) Escena.Hijo(popup, "estrella" + n);
		Escena.Hijo(popup, "botonCerrar", typeof(CircleCollider2D)).transform.localPosition = new Vector3(3, 3, -1);
		Escena.Hijo(popup, "botonPlay", typeof(CircleCollider2D)).transform.localPosition = new Vector3(0, -3, -1);
		camara.GetComponent<ControladorNiveles>().prefabPopup = Host.Prefab(popup);
		return camara;
	}

	/// <summary>
	/// Returns the circle tagged Circulo whose numeroPantalla is n. Array.Find gives null when none
	/// matches.
	/// </summary>
	static GameObject Circulo(int n)
	{
		return System.Array.Find(GameObject.FindGameObjectsWithTag("Circulo"), c => c.GetComponent<Circulo>().numeroPantalla == n);
	}

	[Fact]
	public void ElMapaMuestraNivelesJugadosActualYBloqueados()
	{
		GameObject camara = Mapa();
		// Level 1 has been played with 2 stars and 1500 points, and current is 2. The test expects
		// circle 1 to show the two-star sprite, circle 2 to play its animation and end at world x
		// 0, and circle 3 to be inactive with the inactive sprite.
		PlayerPrefs.SetInt("nivel_1", 2);
		PlayerPrefs.SetInt("puntaje_nivel_1", 1500);
		PlayerPrefs.SetInt("current", 2);
		GameObject mejor = Escena.Obj("playerBest", typeof(TextMesh), typeof(PlayerBest));
		Escena.Obj("current", typeof(GUIText), typeof(Borrar));
		Host.Frame();
		camara.GetComponent<ControladorNiveles>().enabled = true;

		// Enabling the map is expected to create a puntaje_nivel_3 key even though level 3 has not
		// been played.
		Assert.True(PlayerPrefs.HasKey("puntaje_nivel_3"));
		Assert.Same(Circulo(1).GetComponent<Circulo>().imgEstrella2, Circulo(1).transform.FindChild("estrellas").GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(new[] { "" }, Circulo(2).transform.FindChild("sprite").animation.played);
		Assert.Equal(0, Circulo(2).transform.position.x);
		Assert.False(Circulo(3).GetComponent<Circulo>().activo);
		Assert.Same(Circulo(3).GetComponent<Circulo>().imgBotonInactivo, Circulo(3).transform.FindChild("sprite").GetComponent<SpriteRenderer>().sprite);
		Assert.Same(GameObject.Find("escenario").GetComponent<ControladorEscenario>().imgDesbloqueada, Escena.De<SpriteRenderer>("sprite").sprite);
		// PlayerBest shows the saved 1500, and Borrar's current text shows 2.
		Assert.Equal("1500", mejor.GetComponent<TextMesh>().text);
		Assert.Equal("2", Escena.De<GUIText>("current").text);
	}

	[Fact]
	public void ElMapaSeDesplazaVuelveDentroDeSusLimitesYHaceZoom()
	{
		GameObject camara = Mapa();
		Host.Frame();
		// A one-finger drag with a delta of -100 pixels moves the camera to x = 2.5, to three
		// decimals.
		camara.GetComponent<ControladorTouch>().enabled = true;
		Input.SetTouches(new Touch(new Vector2(400, 240), TouchPhase.Moved) { deltaPosition = new Vector2(-100, 0) });
		Host.Frame();
		Assert.Equal(2.5f, camara.transform.position.x, 3);

		// Placed at 25, past the map's limits, the camera eases back after the touch ends and
		// settles near 19 within a second.
		camara.transform.position = new Vector3(25, 0, 0);
		Input.SetTouches(new Touch(new Vector2(400, 240), TouchPhase.Ended));
		Host.Frame();
		Input.SetTouches();
		Host.Wait(1);
		Assert.Equal(19, camara.transform.position.x, 1);

		// The two fingers move from 200 px apart (300 and 500) to 400 px apart (200 and 600). That
		// spread zooms the camera to an orthographic size of 4.6.
		Input.SetTouches(new Touch(new Vector2(300, 240), TouchPhase.Moved), new Touch(new Vector2(500, 240), TouchPhase.Moved));
		Host.Frame();
		Input.SetTouches(new Touch(new Vector2(200, 240), TouchPhase.Moved), new Touch(new Vector2(600, 240), TouchPhase.Moved));
		Host.Frame();
		Assert.Equal(4.6f, camara.camera.orthographicSize, 3);
	}

	[Fact]
	public void ElPopupDeUnNivelMuestraSuScoreYSusEstrellasYLoJuega()
	{
		GameObject camara = Mapa();
		// Level 3 has 2 stars and current is 4, so circle 3 is open. Two stationary touches still
		// open only one popup, and they block map dragging.
		PlayerPrefs.SetInt("nivel_3", 2);
		PlayerPrefs.SetInt("puntaje_nivel_3", 1500);
		PlayerPrefs.SetInt("current", 4);
		Host.Frame();
		camara.GetComponent<ControladorNiveles>().enabled = true;
		Escena.Tocar(Circulo(3), TouchPhase.Stationary);
		Escena.Tocar(Circulo(3), TouchPhase.Stationary);
		Assert.Single(GameObject.FindGameObjectsWithTag("PopUpNiveles"));
		Assert.False(ControladorTouch.desplazamientoAutorizado);
		// The popup shows the stage number, title and score, and keeps star objects only up to the
		// saved count: estrella2 remains and estrella3 is removed.
		Assert.Equal("stage 3", Escena.De<TextMesh>("numeroPantalla").text);
		Assert.Equal("the city", Escena.De<TextMesh>("tituloEscenario").text);
		Assert.Equal("Score : 1500", Escena.De<TextMesh>("scorePantalla").text);
		Assert.NotNull(GameObject.Find("estrella2"));
		Assert.Null(GameObject.Find("estrella3"));

		Escena.Tocar(GameObject.Find("botonPlay"), TouchPhase.Stationary);
		Host.Wait(0.3f);
		Assert.Equal("Level_3", Application.loadedLevelName);
	}

	[Fact]
	public void ElPopupDeUnNivelSinJugarNoTieneScoreYSeCierra()
	{
		// With no progress saved, PlayerBest shows its transparent background. Circle 2 is locked,
		// so tapping it opens nothing, while circle 1 opens a popup with an empty score and no
		// stars.
		GameObject camara = Mapa();
		Escena.Obj("playerBest", typeof(SpriteRenderer), typeof(PlayerBest)).GetComponent<PlayerBest>().fondoTransparente = new Sprite();
		Host.Frame();
		Assert.Same(Escena.De<PlayerBest>("playerBest").fondoTransparente, Escena.De<SpriteRenderer>("playerBest").sprite);
		camara.GetComponent<ControladorNiveles>().enabled = true;
		Escena.Tocar(Circulo(2), TouchPhase.Stationary);
		Assert.Empty(GameObject.FindGameObjectsWithTag("PopUpNiveles"));
		Escena.Tocar(Circulo(1), TouchPhase.Stationary);
		Host.Frame();
		Assert.Equal("", Escena.De<TextMesh>("scorePantalla").text);
		Assert.Null(GameObject.Find("estrella1"));

		GameObject popup = GameObject.FindGameObjectWithTag("PopUpNiveles");
		// Closing plays nuevoPopup backwards at speed -1. autoDestruccion, sent by hand here, then
		// removes the popup and gives zoom and dragging back to the map.
		Escena.Tocar(GameObject.Find("botonCerrar"), TouchPhase.Stationary);
		Host.Wait(0.3f);
		Assert.Equal(-1, popup.animation["nuevoPopup"].speed);
		popup.SendMessage("autoDestruccion");
		Host.Frame();
		Assert.Null(GameObject.FindGameObjectWithTag("PopUpNiveles"));
		Assert.True(ControladorTouch.zoomAutorizado && ControladorTouch.desplazamientoAutorizado);
	}
}

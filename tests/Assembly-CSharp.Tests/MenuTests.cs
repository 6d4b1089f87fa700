/*
 * Checks the splash, the main menu with its popups and settings, and the switch from the menu to
 * the level map. Menu builds the Presentacion camera with its controllers, three settings buttons,
 * a Niveles holder and a Limites object 40 wide. It leaves ControladorNiveles and ControladorTouch
 * off, and MapaTests reuses it. Ayuda builds the three-page help popup as a prefab for both the
 * menu and the pause tests. Popups carry the popup tag, so a repeated tap or key that opened a
 * second one would show up in the counts.
 */
using UnityEngine;
using Xunit;

// The splash, the menu and the level map.
public class MenuTests
{
	// The menu's camera with its scripts, the settings buttons and the map's limits.
	internal static GameObject Menu()
	{
		GameObject camara = Escena.Nueva("Presentacion");
		camara.AddComponent<Animation>();
		float x = -8;
		// x is increased before each use, so the buttons land at x = -6, -4 and -2.
		foreach (string boton in new[] { "botonMusicaOn", "botonSonidosOn", "botonVibracionOn" })
			Escena.Tocable(boton, x += 2, 3, typeof(SpriteRenderer));
		Escena.Obj("Niveles");
		Escena.Obj("Limites").transform.localScale = new Vector3(40, 1, 1);
		camara.AddComponent<ControladorPresentacion>();
		camara.AddComponent<ControlBotonera>();
		camara.AddComponent<ControladorNiveles>().enabled = false;
		camara.AddComponent<ControladorTouch>().enabled = false;
		// nivel is static and outlives each test. Resetting it to null keeps a value set earlier,
		// such as "niveles", from carrying into this menu.
		ControladorPresentacion.nivel = null;
		return camara;
	}

	[Fact]
	public void ElSplashCargaElMenuQueRegistraLaPantallaYMuestraAnuncios()
	{
		// The splash shows ads at first. Once mostrarAnuncios is false, the ad manager is
		// deactivated on the next frame, and cargarJuego loads Presentacion.
		Escena.Nueva("Splash");
		GameObject anuncios = Escena.Obj("AdvertisementManager");
		GameObject splash = Escena.Obj("splash", typeof(MeldaDor), typeof(Admob), typeof(GoogleAnalytics), typeof(Analytics));
		Host.Frame();
		Assert.True(anuncios.activeSelf && AdvertisementHandler.enabled);
		Admob.mostrarAnuncios = false;
		Host.Frame();
		Assert.False(anuncios.activeSelf);
		splash.SendMessage("cargarJuego");
		Host.Frame();
		Assert.Equal("Presentacion", Application.loadedLevelName);

		// After the load, the analytics screens list Splash and then Presentacion, and the intro
		// animation plays forward; animacionReverse flips its speed to -1.
		Escena.Obj("intro", typeof(Animation), typeof(ControlAnimacion), typeof(Analytics));
		Escena.Obj("Main Camera", typeof(ControladorPresentacion));
		Host.Frame();
		Assert.Equal("Splash,Presentacion", string.Join(",", GoogleAnalytics.instance.screens));
		Assert.True(StartAppHandler.initialized);
		Animation intro = Escena.De<Animation>("intro");
		Assert.Equal(1, intro["presentacion"].speed);
		Escena.De<ControlAnimacion>("intro").animacionReverse();
		Assert.Equal(-1, intro["presentacion"].speed);
	}

	[Fact]
	public void ElDisparoDelMenuRompeLaCabezaYAbreElMapa()
	{
		// Touching the crosshair leaves a bullet hole and pushes the head's rigidbody parts.
		// Releasing it turns on the map and touch controllers, and after 3 s the hole and the
		// zombie are gone and the camera has played its play animation.
		GameObject camara = Menu();
		Escena.Obj("Zombie", typeof(Animation));
		GameObject cabeza = Escena.Obj("cabeza");
		GameObject ojo = Escena.Hijo(cabeza, "ojo", typeof(Rigidbody2D));
		Escena.Hijo(Escena.Obj("mandibula1"), "diente", typeof(Rigidbody2D));
		camara.GetComponent<ControladorPresentacion>().agujeroBala = Escena.Prefab("agujero", typeof(SpriteRenderer));
		GameObject mira = Escena.Tocable("miraTelescopica", 0, 0);
		Escena.Boton("botonSubir", 0.9f, 0.9f);
		camara.AddComponent<BotonPresentacion>();
		Host.Frame();

		Escena.Tocar(mira, TouchPhase.Began);
		Assert.NotNull(GameObject.Find("agujero(Clone)"));
		Assert.NotEqual(Vector2.zero, ojo.rigidbody2D.velocity);
		Escena.Tocar(mira, TouchPhase.Ended);
		Assert.True(camara.GetComponent<ControladorNiveles>().enabled);
		Assert.True(camara.GetComponent<ControladorTouch>().enabled);
		Host.Wait(3);
		Assert.Null(GameObject.Find("agujero(Clone)"));
		Assert.Null(GameObject.Find("Zombie"));
		Assert.Equal("play", camara.animation.played[0]);

		// After nivelNiveles, releasing the up button plays play backwards and turns the map off.
		// nivelPresentacion then hides the button.
		camara.SendMessage("nivelNiveles");
		Host.Frame();
		GameObject subir = GameObject.Find("botonSubir");
		Escena.Tocar(subir, TouchPhase.Ended);
		Host.Wait(1.3f);
		Assert.Equal(-1, camara.animation["play"].speed);
		Assert.False(camara.GetComponent<ControladorNiveles>().enabled);
		camara.SendMessage("nivelPresentacion");
		Host.Frame();
		Assert.False(subir.activeSelf);
	}

	[Fact]
	public void LosBotonesDelMenuCambianMusicaSonidosYVibracion()
	{
		// Music plays and vibration is 1 by default. Tapping the three buttons 0.2 s apart sets
		// all three settings to 0 and swaps in the off sprites, after which ReproducirSonido and
		// Vibracion do nothing.
		GameObject camara = Menu();
		GameObject musica = Escena.Obj("musica", typeof(AudioSource), typeof(ReproducirMusica));
		ControlBotonera botonera = camara.GetComponent<ControlBotonera>();
		botonera.botonMusicaOff = new Sprite();
		botonera.botonSonidosOff = new Sprite();
		botonera.botonVibracionOff = new Sprite();
		Host.Frame();
		Assert.True(musica.audio.isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("vibracion"));

		foreach (string boton in new[] { "botonMusicaOn", "botonSonidosOn", "botonVibracionOn" }) {
			Escena.Tocar(GameObject.Find(boton), TouchPhase.Began);
			Host.Wait(0.2f);
		}
		Assert.False(musica.audio.isPlaying);
		Assert.Equal(0, PlayerPrefs.GetInt("musica") + PlayerPrefs.GetInt("sonidos") + PlayerPrefs.GetInt("vibracion"));
		Assert.Same(botonera.botonSonidosOff, Escena.De<SpriteRenderer>("botonSonidosOn").sprite);
		AudioSource.playedAtPoint.Clear();
		ReproducirSonido.sonido(new AudioClip(), Vector3.zero);
		Vibracion.vibrar();
		Assert.Empty(AudioSource.playedAtPoint);
		Assert.Equal(0, Handheld.vibrations);

		// Tapping sounds and then music, with no wait between them, is expected to bring sounds
		// back to 1 while music stays at 0. A sound then plays at its point again.
		Escena.Tocar(GameObject.Find("botonSonidosOn"), TouchPhase.Began);
		Escena.Tocar(GameObject.Find("botonMusicaOn"), TouchPhase.Began);
		Host.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("sonidos"));
		Assert.Equal(0, PlayerPrefs.GetInt("musica"));
		ReproducirSonido.sonido(new AudioClip(), Vector3.zero);
		Assert.Single(AudioSource.playedAtPoint);
	}

	// The help popup as ControlBotonera and PantallaPausa open it.
	static GameObject Ayuda()
	{
		// Pages 1 to 3 are plain children. x is increased by 3 before each use, so next, prev and
		// close sit at x = -1, 2 and 5.
		GameObject info = Escena.Obj("Info", typeof(Animation), typeof(ControladorInfo));
		info.tag = "popup";
		foreach (string hijo in new[] { "1", "2", "3" }) Escena.Hijo(info, hijo);
		float x = -4;
		foreach (string boton in new[] { "nextInfo", "prevInfo", "cerrarInfo" }) {
			GameObject b = Escena.Hijo(info, boton, typeof(CircleCollider2D));
			b.transform.localPosition = new Vector3(x += 3, -3, 0);
		}
		return Host.Prefab(info);
	}

	[Fact]
	public void LaAyudaPasaSusTresPaginasYSeCierra()
	{
		GameObject camara = Menu();
		camara.GetComponent<ControlBotonera>().popupInfo = Ayuda();
		GameObject ayuda = Escena.Tocable("botonHelp", 6, 3);
		Host.Frame();
		// A second tap 0.2 s later still leaves a single popup, which opens on page 1 with no prev
		// button.
		Escena.Tocar(ayuda, TouchPhase.Began);
		Host.Wait(0.2f);
		Escena.Tocar(ayuda, TouchPhase.Began);
		Assert.Single(GameObject.FindGameObjectsWithTag("popup"));
		Assert.NotNull(GameObject.Find("1"));
		Assert.Null(GameObject.Find("prevInfo"));

		// Two taps on next reach page 3, where next is hidden. prev then returns to page 2, and
		// page 3 is gone.
		Escena.Tocar(GameObject.Find("nextInfo"), TouchPhase.Began);
		Escena.Tocar(GameObject.Find("nextInfo"), TouchPhase.Began);
		Host.Frame();
		Assert.NotNull(GameObject.Find("3"));
		Assert.Null(GameObject.Find("nextInfo"));
		Escena.Tocar(GameObject.Find("prevInfo"), TouchPhase.Began);
		Host.Frame();
		Assert.NotNull(GameObject.Find("2"));
		Assert.Null(GameObject.Find("3"));

		// Close plays the info animation backwards, and the popup is destroyed within the next
		// second.
		Escena.Tocar(GameObject.Find("cerrarInfo"), TouchPhase.Began);
		Host.Wait(0.2f);
		Assert.Equal(-1, GameObject.Find("Info(Clone)").animation["info"].speed);
		Host.Wait(1);
		Assert.Null(GameObject.Find("Info(Clone)"));
	}

	[Fact]
	public void LaAyudaDesdeLaPausaDevuelveLaPantallaDePausaYLosAnuncios()
	{
		// A pause screen is moved to y = -50 with time stopped. Closing the help puts the pause
		// screen back at y = 2, shows an ad and removes the help without waiting.
		Escena.Nueva("Level_1");
		GameObject pausa = Escena.Obj("PantallaPausa(Clone)");
		pausa.transform.localPosition = new Vector3(0, -50, 0);
		Object.Instantiate(Ayuda());
		Host.Frame();
		Time.timeScale = 0;
		Escena.Tocar(GameObject.Find("cerrarInfo"), TouchPhase.Began);
		Assert.Equal(2, pausa.transform.localPosition.y);
		Assert.True(AdvertisementHandler.shown);
		Assert.Null(GameObject.Find("Info(Clone)"));
	}

	[Fact]
	public void AtrasEnElMenuAbreUnSoloPopupQueSaleOSeCierra()
	{
		// Two Escape presses open one quit popup and turn off ControladorPresentacion. Closing the
		// popup clears it and turns the controller back on within 1.2 s, and the quit button sets
		// Application.quit.
		GameObject camara = Menu();
		GameObject popup = Escena.Obj("popupQuit", typeof(Animation), typeof(ControladorPopupQuit));
		popup.tag = "popup";
		Escena.Hijo(popup, "texto", typeof(TextMesh));
		Escena.Hijo(popup, "quit", typeof(CircleCollider2D)).transform.localPosition = new Vector3(-2, 0, 0);
		Escena.Hijo(popup, "botonCerrar", typeof(CircleCollider2D)).transform.localPosition = new Vector3(2, 0, 0);
		camara.GetComponent<ControlBotonera>().popupQuit = Host.Prefab(popup);
		Host.Frame();
		Escena.Tecla(KeyCode.Escape);
		Escena.Tecla(KeyCode.Escape);
		Assert.Single(GameObject.FindGameObjectsWithTag("popup"));
		Assert.False(camara.GetComponent<ControladorPresentacion>().enabled);

		Escena.Tocar(GameObject.Find("botonCerrar"), TouchPhase.Began);
		Host.Wait(1.2f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("popup"));
		Assert.True(camara.GetComponent<ControladorPresentacion>().enabled);

		Escena.Tecla(KeyCode.Escape);
		Escena.Tocar(GameObject.Find("quit"), TouchPhase.Began);
		Host.Wait(0.2f);
		Assert.True(Application.quit);
	}

	[Fact]
	public void AtrasEnElMapaVuelveAlMenu()
	{
		// With nivel set to "niveles" and the map enabled, Escape plays play backwards and turns
		// the map off.
		GameObject camara = Menu();
		Host.Frame();
		camara.GetComponent<ControladorNiveles>().enabled = true;
		ControladorPresentacion.nivel = "niveles";
		Escena.Tecla(KeyCode.Escape);
		Assert.Equal(-1, camara.animation["play"].speed);
		Assert.False(camara.GetComponent<ControladorNiveles>().enabled);
	}
}

// The start: a short host for the game's first screens. It builds the splash and the menu ("Presentacion",
// with the level map on the same camera) with the objects that their scripts look up and blank art, runs
// the frames, sends the animation events that the clips would send, and plays the player's input from
// standard input, one line each: "tap NAME [N]", "back" or "wait SECONDS". A level's own scene is not built.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

static class Program
{
	/// <summary>
	/// The text of each shown TextMesh or enabled GUIText at the last report, keyed by object name,
	/// so that Contar prints only what changed; where two shown objects share a name, the later one
	/// in scene order wins.
	/// </summary>
	static Dictionary<string, string> textos = new Dictionary<string, string>();
	/// <summary>
	/// The last printed value of each watched pref, so that a pref is printed only when it is new
	/// or its value changes.
	/// </summary>
	static Dictionary<string, int> prefs = new Dictionary<string, int>();
	/// <summary>
	/// How many opened URLs and share sheets have been printed so far; Contar prints only the
	/// entries past these counts.
	/// </summary>
	static int urls, shares;
	/// <summary>
	/// The level name and the ControladorPresentacion.nivel value last reported by Contar; the
	/// input loop reads nivel, so it reflects the last report and not the live level.
	/// </summary>
	static string nivel = "", pantalla;
	/// <summary>
	/// Whether the camera's clip, or the level popup's reverse clip, was playing in the previous
	/// frame, so that Cuadro sees each clip's end once.
	/// </summary>
	static bool camaraAnimada, popupAnimado;

	static void Main()
	{
		// Reset also empties the build order, so the scenes are added after it.
		Host.Reset("Splash");
		Host.scenes.AddRange(new[] { "Splash", "Presentacion" });
		// The build order is Splash, Presentacion, then Level_1 to Level_22, so build index n + 1
		// is Level_n.
		for (int n = 1; n <= 22; n++) Host.scenes.Add("Level_" + n);
		// Only the menu scene gets objects; any other level loads into an empty scene.
		Host.onLevelLoaded = cargado => { if (cargado == "Presentacion") Menu(); };
		GameObject splash = Obj("splash", typeof(MeldaDor), typeof(Admob), typeof(GoogleAnalytics), typeof(Analytics));
		Obj("AdvertisementManager");
		Obj("Main Camera", typeof(Camera)).tag = "MainCamera";
		// The first frame wakes every script in the scene and calls their Start before anything is
		// sent to them.
		Host.Frame();
		Console.WriteLine("Splash");
		// The splash clip's animation event; half a second of frames then gives the load time to
		// happen, and Contar reports it.
		splash.SendMessage("cargarJuego");
		Correr(0.5f);
		string linea;
		// The loop runs only if Contar has already seen "Presentacion" loaded, and it stops on
		// quit, on a level load, or at the end of input.
		while (!Application.quit && nivel == "Presentacion" && (linea = Console.ReadLine()) != null) {
			string[] partes = linea.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (partes.Length == 0) continue;
			Console.WriteLine("> " + linea);
			if (partes[0] == "back") {
				// Escape is held for exactly one frame, so scripts that check for the key see a
				// single press.
				Input.SetKey(KeyCode.Escape, true);
				Host.Frame();
				Input.SetKey(KeyCode.Escape, false);
				Correr(2);
			} else if (partes[0] == "wait" && partes.Length > 1) Correr(float.Parse(partes[1], System.Globalization.CultureInfo.InvariantCulture));
			else if (partes[0] == "tap" && partes.Length > 1) Tocar(partes[1], partes.Length > 2 ? int.Parse(partes[2]) : 1);
			else Console.WriteLine("  (say: tap NAME [N], back or wait SECONDS)");
		}
		// Reached after a tap loaded a level; the empty scene has nothing more to report.
		if (nivel.StartsWith("Level_")) Console.WriteLine("  (the level's scene is not built here: the example ends)");
	}

	static void Tocar(string nombre, int n)
	{
		// Host.objects keeps creation order, so "tap circulo 2" picks the second active circulo
		// made; N counts from 1.
		GameObject[] activos = Host.objects.Where(go => go.name == nombre && go.activeInHierarchy).ToArray();
		if (activos.Length < n) {
			Console.WriteLine("  nothing named " + nombre + " to touch");
			return;
		}
		GameObject go = activos[n - 1];
		Vector3 p = go.transform.position;
		// A GUITexture's position is a viewport fraction, so it is scaled by the screen size; for
		// example, botonSubir at (0.93, 0.9) becomes x = 0.93 × Screen.width. Any other object
		// goes through the main camera.
		Vector2 punto = go.GetComponent<GUITexture>() ? new Vector2(p.x * Screen.width, p.y * Screen.height) : (Vector2)Camera.main.WorldToScreenPoint(p);
		// The three phases take three frames, one each, and each frame runs through Cuadro so that
		// clip ends are still caught.
		foreach (TouchPhase fase in new[] { TouchPhase.Began, TouchPhase.Stationary, TouchPhase.Ended }) {
			Input.SetTouches(new Touch(punto, fase));
			Cuadro();
		}
		// Clears the touches so the Ended touch is not seen again in the frames that follow.
		Input.SetTouches();
		Correr(2.5f);
	}

	// Frames for that long, then what the player would notice.
	static void Correr(float segundos)
	{
		// Steps of 0.02 s, so two seconds is about 100 frames.
		for (float t = 0; t < segundos; t += 0.02f) Cuadro();
		Contar();
	}

	// One frame, and what the clips do when they end: the camera's "play" takes it down to the map (or back
	// up to the menu) and says so; the level popup's reverse "nuevoPopup" removes it.
	static void Cuadro()
	{
		Host.Frame();
		Camera camara = Camera.main;
		Animation anim = camara ? camara.animation : null;
		// Was playing last frame and is not now: the clip just ended.
		if (anim && camaraAnimada && !anim.isPlaying) {
			// A positive speed means the clip played forward, down to the map at y = -20; a
			// negative speed means it played back up to the menu at y = 0.
			bool bajar = anim["play"].speed > 0;
			camara.transform.position = new Vector3(0, bajar ? -20 : 0, 0);
			camara.SendMessage(bajar ? "nivelNiveles" : "nivelPresentacion");
		}
		camaraAnimada = anim && anim.isPlaying;
		GameObject popup = GameObject.FindGameObjectWithTag("PopUpNiveles");
		if (popup && popupAnimado && !popup.animation.isPlaying) popup.SendMessage("autoDestruccion");
		// Only a reverse play of "nuevoPopup" is tracked, so the popup's opening clip never
		// triggers its removal.
		popupAnimado = popup && popup.animation.isPlaying && popup.animation["nuevoPopup"].speed < 0;
	}

	static void Contar()
	{
		// The assignment inside the message keeps nivel in step with the loaded level.
		if (Application.loadedLevelName != nivel) Console.WriteLine("  loaded " + (nivel = Application.loadedLevelName));
		// No objects are built for a level, so there is nothing else to report there.
		if (nivel.StartsWith("Level_")) return;
		// The assignment runs before the null check, so a null value is stored but not printed.
		if (ControladorPresentacion.nivel != pantalla && (pantalla = ControladorPresentacion.nivel) != null)
			Console.WriteLine(pantalla == "niveles" ? "  the level map" : "  the menu");
		Dictionary<string, string> ahora = new Dictionary<string, string>();
		foreach (GameObject go in Host.objects.Where(go => go.activeInHierarchy)) {
			TextMesh tm = go.GetComponent<TextMesh>();
			GUIText gt = go.GetComponent<GUIText>();
			// A TextMesh counts whenever its object is active; a GUIText counts only while it is
			// enabled.
			if (!tm && !(gt && gt.enabled)) continue;
			string texto = tm ? tm.text : gt.text, antes;
			ahora[go.name] = texto;
			if (!textos.TryGetValue(go.name, out antes) || antes != texto) Console.WriteLine("  text " + go.name + ": \"" + texto + "\"");
		}
		// Names that were in the last report but not in this one.
		foreach (string ido in textos.Keys.Where(k => !ahora.ContainsKey(k))) Console.WriteLine("  text " + ido + " gone");
		textos = ahora;
		List<string> claves = new List<string> { "musica", "sonidos", "vibracion", "current", "rate" };
		// Five fixed keys plus two keys per level, 49 in all; only those that PlayerPrefs has are
		// checked.
		for (int n = 1; n <= 22; n++) claves.AddRange(new[] { "nivel_" + n, "puntaje_nivel_" + n });
		foreach (string clave in claves.Where(PlayerPrefs.HasKey)) {
			int valor = PlayerPrefs.GetInt(clave), antes;
			if (prefs.TryGetValue(clave, out antes) && antes == valor) continue;
			prefs[clave] = valor;
			Console.WriteLine("  pref " + clave + " = " + valor);
		}
		// Prints each URL opened since the last report, in order.
		for (; urls < Application.openedURLs.Count; urls++) Console.WriteLine("  opened " + Application.openedURLs[urls]);
		for (; shares < ShareHandler.shares; shares++) Console.WriteLine("  share sheet opened");
		if (Application.quit) Console.WriteLine("  quit");
	}

	static GameObject Obj(string nombre, params Type[] tipos) { return Hijo(null, nombre, 0, 0, tipos); }

	static GameObject Hijo(GameObject padre, string nombre, float x, float y, params Type[] tipos)
	{
		GameObject go = new GameObject(nombre);
		// The parent is set before localPosition, so x and y are relative to the parent.
		if (padre != null) go.transform.parent = padre.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		foreach (Type t in tipos) go.AddComponent(t);
		return go;
	}

	// A button: popups' buttons stand in front of the map's circles.
	static GameObject Boton(GameObject padre, string nombre, float x, float y, params Type[] tipos)
	{
		GameObject go = Hijo(padre, nombre, x, y, tipos);
		go.transform.localPosition = new Vector3(x, y, padre != null && padre.tag != "Untagged" ? -1 : 0);
		go.AddComponent<CircleCollider2D>();
		if (!go.renderer) go.AddComponent<SpriteRenderer>();
		return go;
	}

	static GameObject Texto(GameObject padre, string nombre, string texto, float x = 0, float y = 0)
	{
		GameObject go = Hijo(padre, nombre, x, y, typeof(TextMesh));
		go.GetComponent<TextMesh>().text = texto;
		return go;
	}

	// "Presentacion": the menu and the level map, as the menu's scripts look them up.
	static void Menu()
	{
		GameObject camara = Obj("Main Camera", typeof(Camera), typeof(Animation), typeof(AudioSource), typeof(ReproducirMusica));
		camara.tag = "MainCamera";
		Obj("intro", typeof(Animation), typeof(ControlAnimacion), typeof(Analytics));
		GameObject zombie = Hijo(null, "Zombie", 0, 0, typeof(Animation));
		GameObject cabeza = Hijo(zombie, "cabeza", 0, 1);
		foreach (string parte in new[] { "parpadoDerecho", "parpadoIzquierdo", "frente", "oreja" }) Hijo(cabeza, parte, 0, 0, typeof(Rigidbody2D));
		Hijo(Hijo(zombie, "mandibula1", 0, 0.5f), "diente", 0, 0, typeof(Rigidbody2D));
		Boton(null, "miraTelescopica", 0, 0).GetComponent<CircleCollider2D>().radius = 1.5f;
		float x = -8.5f;
		// x grows before each use, so the three buttons stand at x = -7, -5.5 and -4, with y = 4.
		foreach (string boton in new[] { "botonMusicaOn", "botonSonidosOn", "botonVibracionOn" }) Boton(null, boton, x += 1.5f, 4);
		x = 8.5f;
		// Right to left from the other side: x = 7, 5.5, 4 and 2.5.
		foreach (string boton in new[] { "botonHelp", "botonShare", "botonFace", "botonRate" }) Boton(null, boton, x -= 1.5f, 4);
		GameObject subir = Hijo(null, "botonSubir", 0.93f, 0.9f, typeof(GUITexture));
		// With this scale, HitTest accepts viewport x from 0.88 to 0.98 and y from 0.85 to 0.95.
		subir.transform.localScale = new Vector3(0.1f, 0.1f, 1);

		// The map stands 20 units below the menu, where the camera's "play" clip ends up.
		GameObject niveles = Hijo(null, "Niveles", 0, -20);
		GameObject limites = Hijo(null, "Limites", 0, -20);
		limites.transform.localScale = new Vector3(40, 1, 1);
		GameObject escenario = Hijo(niveles, "escenario", 0, 0, typeof(ControladorEscenario));
		Hijo(escenario, "sprite", 0, 0, typeof(SpriteRenderer));
		for (int n = 1; n <= 3; n++) {
			// Circles at local x = -5, 0 and 5, y = -3, under the scenery at y = -20, so they sit
			// at world y = -23.
			GameObject circulo = Boton(escenario, "circulo", n * 5 - 10, -3, typeof(Circulo));
			circulo.tag = "Circulo";
			Circulo c = circulo.GetComponent<Circulo>();
			c.numeroPantalla = c.stage = n;
			c.escenario = "the city";
			Hijo(circulo, "estrellas", 0, 0, typeof(SpriteRenderer));
			Hijo(circulo, "sprite", 0, 0, typeof(SpriteRenderer), typeof(Animation));
		}
		GameObject mejor = Texto(null, "playerBest", "");
		mejor.AddComponent<SpriteRenderer>();
		mejor.AddComponent<PlayerBest>();

		GameObject quit = Obj("popupQuit", typeof(Animation), typeof(ControladorPopupQuit));
		// The tag puts this popup's buttons in front of the circles (see Boton).
		quit.tag = "popup";
		Texto(quit, "texto", "do you want to quit?");
		Boton(quit, "quit", -2, -1);
		Boton(quit, "botonCerrar", 2, -1);
		GameObject info = Hijo(null, "popupInfo", 0, 0, typeof(Animation), typeof(ControladorInfo));
		info.tag = "popup";
		// The help pages are children named "1", "2" and "3".
		for (int n = 1; n <= 3; n++) Texto(info, n.ToString(), "help page " + n);
		Boton(info, "prevInfo", -3, -3);
		Boton(info, "nextInfo", 3, -3);
		Boton(info, "cerrarInfo", 3, 3);
		GameObject popup = Hijo(null, "popupNiveles", 0, 0, typeof(Animation), typeof(ControladorPopupNiveles));
		// Cuadro finds the level popup by this tag.
		popup.tag = "PopUpNiveles";
		Texto(popup, "loadingLevel", "loading...");
		foreach (string campo in new[] { "numeroPantalla", "scorePantalla", "tituloEscenario" }) Texto(popup, campo, "");
		for (int n = 1; n <= 3; n++) Hijo(popup, "estrella" + n, n - 2, 1, typeof(SpriteRenderer));
		Boton(popup, "botonCerrar", 3, 3);
		Boton(popup, "botonPlay", 0, -3);

		ControlBotonera botonera = camara.AddComponent<ControlBotonera>();
		botonera.urlFaceAndroid = "fb://profile/000000000000000";
		botonera.urlRateAndroid = "market://details?id=com.meldaDor.ZombieDread";
		// Host.Prefab takes the popup out of the scene, so only the copies made by Instantiate are
		// seen and touched.
		botonera.popupQuit = Host.Prefab(quit);
		botonera.popupInfo = Host.Prefab(info);
		camara.AddComponent<ControladorPresentacion>().agujeroBala = Host.Prefab(Hijo(null, "agujeroBala", 0, 0, typeof(SpriteRenderer)));
		camara.AddComponent<ControladorNiveles>().prefabPopup = Host.Prefab(popup);
		// Level-map handling starts off, and touch handling on the next line starts off too.
		camara.GetComponent<ControladorNiveles>().enabled = false;
		camara.AddComponent<ControladorTouch>().enabled = false;
		// The level loads with the scripts not yet running, so none of these scripts wakes until
		// the next frame, and the fields set above are already in place when their Awake runs.
		camara.AddComponent<BotonPresentacion>();
	}
}

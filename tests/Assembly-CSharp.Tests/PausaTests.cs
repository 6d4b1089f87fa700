/*
 * Builds a level with a pause button and a pause screen prefab, then checks that pausing slows
 * time almost to a stop and hides the GUI. It also checks the screen's buttons for sound, link,
 * share, resume, retry and quit. The second test fills the HUD texts and the life texture from
 * Score, Itinerario and the screen width, and checks them frame by frame.
 */
using UnityEngine;
using Xunit;

// The pause and the HUD.
public class PausaTests
{
	/// <summary>
	/// The six buttons go along x at -6, -4, -2, 0, 2 and 4, because x starts at -8 and grows by 2
	/// before each use.
	/// </summary>
	static GameObject Pausa()
	{
		GameObject camara = Nivel.Nuevo();
		Host.scenes.Add("Level_1");
		GameObject pantalla = Escena.Obj("PantallaPausa", typeof(Animation), typeof(PantallaPausa));
		PantallaPausa p = pantalla.GetComponent<PantallaPausa>();
		p.botonSonidosOff = new Sprite();
		float x = -8;
		foreach (string boton in new[] { "botonResume", "botonRetry", "botonQuit", "sonidosPausa", "botonFace", "botonShare" }) {
			GameObject b = Escena.Hijo(pantalla, boton, typeof(CircleCollider2D), typeof(SpriteRenderer));
			b.transform.localPosition = new Vector3(x += 2, 0, -1);
		}
		foreach (string nombre in new[] { "musicaPausa", "vibracionPausa", "controlesAudio", "controlesExtra" }) Escena.Hijo(pantalla, nombre, typeof(SpriteRenderer));
		Escena.Hijo(pantalla, "loadingPausa", typeof(TextMesh));
		GameObject.Find("botonPausa").AddComponent<Pausa>().pantallaPausa = Host.Prefab(pantalla);
		// global:: is needed because inside this class the name Pausa first finds this method; the
		// static flag is reset because statics outlive earlier tests.
		global::Pausa.pausado = false;
		PlayerPrefs.SetInt("sonidos", 1);
		Host.Frame();
		return camara;
	}

	[Fact]
	public void LaPausaDetieneElTiempoYReanudaReintentaOSale()
	{
		GameObject camara = Pausa();
		// Escape does nothing before enemies are authorised, so no pause screen appears.
		Escena.Tecla(KeyCode.Escape);
		Assert.Null(GameObject.Find("PantallaPausa(Clone)"));

		camara.SendMessage("autorizarEnemigos");
		Escena.Tocar(GameObject.Find("botonPausa"), TouchPhase.Began);
		Escena.Tecla(KeyCode.Escape);
		Host.Frame();
		// Touching the button and pressing Escape in the same frame must still give only one pause
		// screen under the camera.
		Assert.Single(GameObject.Find("Main Camera").GetComponentsInChildren(typeof(PantallaPausa)));
		GameObject pantalla = GameObject.Find("PantallaPausa(Clone)");
		Assert.Equal(2, pantalla.transform.localPosition.y);
		Assert.Equal(0.0001f, Time.timeScale);
		Assert.Equal(0, GameObject.Find("GUI").transform.position.y);

		Escena.Tocar(GameObject.Find("sonidosPausa"), TouchPhase.Began);
		Escena.Tocar(GameObject.Find("botonFace"), TouchPhase.Began);
		Escena.Tocar(GameObject.Find("botonShare"), TouchPhase.Began);
		Assert.Equal(0, PlayerPrefs.GetInt("sonidos"));
		Assert.Same(pantalla.GetComponent<PantallaPausa>().botonSonidosOff, Escena.De<SpriteRenderer>("sonidosPausa").sprite);
		Assert.Equal("fb://profile/000000000000000", Application.openedURLs[0]);
		Assert.Equal(1, ShareHandler.shares);

		Escena.Tocar(GameObject.Find("botonResume"), TouchPhase.Began);
		// Resume plays the pause animation backwards at speed -20000; setearTiempo is sent by hand
		// to end it and bring timeScale back to 1.
		Assert.Equal(-20000, pantalla.animation["pantallaPausa"].speed);
		pantalla.SendMessage("setearTiempo");
		Host.Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.Null(GameObject.Find("PantallaPausa(Clone)"));
		Assert.True(GameObject.Find("GUI").transform.position.y > 20);

		Escena.Tecla(KeyCode.Escape);
		Escena.Tocar(GameObject.Find("botonRetry"), TouchPhase.Began);
		Assert.Equal("Level_1", Application.loadedLevelName);
		Assert.Null(GameObject.Find("PantallaPausa(Clone)"));
		// A MainController with an Itinerario is added again before the frame that checks
		// timeScale.
		Escena.Obj("MainController", typeof(Itinerario));
		Host.Frame();
		Assert.Equal(1, Time.timeScale);

		Pausa().SendMessage("autorizarEnemigos");
		Escena.Tecla(KeyCode.Escape);
		Escena.Tocar(GameObject.Find("botonQuit"), TouchPhase.Began);
		Assert.Equal("Presentacion", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ElHudMuestraScoreObjetivoVidaYVidas()
	{
		Nivel.Nuevo();
		GameObject.Find("MainController").GetComponent<Itinerario>().puntajeUnaEstrella = 1000;
		GameObject texto = Escena.Obj("score", typeof(GUIText), typeof(Score));
		Escena.Obj("contadorObjetivo", typeof(GUIText), typeof(Objetivo));
		GameObject vida = Escena.Obj("Vida", typeof(GUITexture), typeof(GraficosVida));
		GraficosVida graficos = vida.GetComponent<GraficosVida>();
		graficos.textura6 = new Texture();
		graficos.textura3 = new Texture();
		graficos.textura0 = new Texture();
		GameObject vidas = Escena.Obj("vidas", typeof(GUIText), typeof(ContadorVidas));
		GameObject letras = Escena.Obj("letras", typeof(GUIText), typeof(ControlText));
		letras.guiText.fontSize = 20;
		letras.GetComponent<ControlText>().cambiarColorLetras = true;
		Itinerario.colorLetras = Color.black;
		// At width 1600, fontSize 20 is expected to become 40; the width is set back to 800
		// afterwards.
		Screen.width = 1600;
		Host.Frame();
		Screen.width = 800;
		Assert.Equal(40, letras.guiText.fontSize);
		Assert.Equal(Color.black, letras.guiText.color);
		Assert.Same(graficos.textura6, vida.guiTexture.texture);

		Score.score = 150;
		Itinerario.vida = 60;
		Itinerario.cantidadVidas = 2;
		Host.Frame();
		Assert.Equal("SCORE : 150", texto.guiText.text);
		// puntajeUnaEstrella 1000 minus score 150 leaves 850; once the score reaches 1000 the text
		// is empty.
		Assert.Equal("you need : 850", Escena.De<GUIText>("contadorObjetivo").text);
		// Life 60 selects textura3 and life 10 selects textura0, while the first frame showed
		// textura6.
		Assert.Same(graficos.textura3, vida.guiTexture.texture);
		Assert.Equal("x 2", vidas.guiText.text);
		Itinerario.vida = 10;
		Score.score = 1000;
		Host.Frame();
		Assert.Same(graficos.textura0, vida.guiTexture.texture);
		Assert.Equal("", Escena.De<GUIText>("contadorObjetivo").text);

		new ControlGUI().ocultar();
		Assert.Equal(0, GameObject.Find("GUI").transform.position.y);
		new ControlGUI().mostrar();
		Assert.Equal(20.689f, GameObject.Find("GUI").transform.position.y, 3);
	}
}

/*
 * Tests pickups, the kill bonus, deaths and checkpoints on a level built by Nivel.Nuevo. Tocar
 * makes an object a trigger, moves it onto the character and runs a frame. Alejar moves the object
 * to (40, 40), so a later Tocar is a new contact. Results are read from static fields such as
 * Score.score, Itinerario.vida, Itinerario.cantidadVidas and the WeaponSwitch ammo, and from the
 * clones the scripts create.
 */
using UnityEngine;
using Xunit;

// Pickups, the bonus, death and checkpoints.
public class PartidaTests
{
	/// <summary>
	/// Looked up on each use, because every test builds a new scene with its own Personaje.
	/// </summary>
	static GameObject Personaje { get { return GameObject.Find("Personaje"); } }

	// Puts the object on the character: their colliders start to overlap.
	static void Tocar(GameObject go)
	{
		go.collider2D.isTrigger = true;
		go.transform.position = Personaje.transform.position;
		Host.Frame();
	}

	/// <summary>
	/// Ends the overlap so the next Tocar counts as a new touch; the pickups below must pay only
	/// the first time.
	/// </summary>
	static void Alejar(GameObject go)
	{
		go.transform.position = new Vector3(40, 40, 0);
		Host.Frame();
	}

	[Fact]
	public void LasRecargasDanBalasVidaYMonedasUnaSolaVez()
	{
		Nivel.Nuevo();
		// The Alerta template starts hidden, and the pickup is expected to show its message
		// through a clone named alerta_1.
		Escena.Obj("Alerta", typeof(GUIText), typeof(Animation), typeof(EfectoAlerta)).guiText.enabled = false;
		GameObject balas = Escena.Tocable("balas", 20, 0, typeof(Animation), typeof(RecargaBalas));
		RecargaBalas recarga = balas.GetComponent<RecargaBalas>();
		recarga.tipo = "rocket";
		recarga.cantidadBalas = 3;
		recarga.imgRockets = new Sprite();
		Escena.Hijo(balas, "cantidadBalas", typeof(TextMesh));
		Escena.Hijo(balas, "spriteRecargaBalas", typeof(SpriteRenderer));
		GameObject vida = Escena.Tocable("vida", 25, 0, typeof(Animation), typeof(RecargaVida));
		vida.GetComponent<RecargaVida>().cantidadVida = 30;
		Escena.Hijo(vida, "cantidadVida", typeof(TextMesh));
		GameObject moneda = Escena.Tocable("moneda", 30, 0, typeof(ParticleSystem), typeof(Monedas));
		moneda.GetComponent<Monedas>().puntaje = 50;
		GameObject grupo = Escena.Obj("grupo", typeof(GeneradorMonedas));
		grupo.GetComponent<GeneradorMonedas>().columnas = 3;
		grupo.GetComponent<GeneradorMonedas>().filas = 2;
		grupo.GetComponent<GeneradorMonedas>().distanciaEntreMonedas = 1;
		Escena.Hijo(grupo, "Moneda", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().sprite = new Sprite();
		WeaponSwitch.rocketAmmo = 1;
		Host.Frame();
		Assert.Equal("+3", balas.transform.FindChild("cantidadBalas").GetComponent<TextMesh>().text);
		Assert.Same(recarga.imgRockets, balas.transform.FindChild("spriteRecargaBalas").GetComponent<SpriteRenderer>().sprite);
		// 3 columns by 2 rows give 6 coins from the one Moneda template.
		Assert.Equal(6, grupo.transform.childCount);
		Transform ultima = null;
		foreach (Transform copia in grupo.transform) ultima = copia;
		Assert.Equal(new Vector3(4, -2, 0).ToString(), ultima.localPosition.ToString());

		// Touching, leaving and touching again checks that the pickup pays once: rocketAmmo goes
		// from 1 to 4, not 7.
		Tocar(balas);
		Alejar(balas);
		Tocar(balas);
		Assert.Equal(4, WeaponSwitch.rocketAmmo);
		Assert.Equal("rocket ammo : +3", GameObject.Find("alerta_1").guiText.text);

		// 80 plus cantidadVida 30 would be 110, so the expected 100 shows that life is capped.
		Itinerario.vida = 80;
		Tocar(vida);
		Assert.Equal(100, Itinerario.vida);

		Tocar(moneda);
		Alejar(moneda);
		Tocar(moneda);
		// Two touches still give 50 only once; the coin hides its renderer at once and is gone
		// after 1.2 seconds.
		Assert.Equal(50, Score.score);
		Assert.False(moneda.renderer.enabled);
		Host.Wait(1.2f);
		Assert.Null(GameObject.Find("moneda"));
	}

	[Fact]
	public void OchoMuertesSeguidasDanUnBonusQueSumaAlScore()
	{
		DisparosTests.Arma<Disparar>("gun", 20);
		Bonus bonus = GameObject.Find("MainController").AddComponent<Bonus>();
		bonus.puntajeBonus = 10;
		GameObject prefab = Escena.Obj("bonus", typeof(Animation), typeof(AudioSource), typeof(ControladorBonus));
		foreach (string texto in new[] { "palabraBonus", "textoBonus", "textoCantidadPuntosBonus" }) Escena.Hijo(prefab, texto, typeof(TextMesh));
		bonus.prefabBonus = Host.Prefab(prefab);
		// Eight zombies along y -3 at x -8, -6, up to 6, each killed by one tap in the same frame.
		for (int i = 0; i < 8; i++) ZombiesTests.Zombie("zombie" + i, i * 2 - 8, -3);
		Host.Frame();
		for (int i = 0; i < 8; i++) Escena.Tocar(GameObject.Find("zombie" + i), TouchPhase.Began);
		Host.Frame();

		GameObject creado = GameObject.Find("bonus(Clone)");
		Assert.Equal("Bonus x1", creado.transform.FindChild("textoBonus").GetComponent<TextMesh>().text);
		// puntajeBonus 10 times 8 kills gives +80, and the same 80 is expected in Score.score.
		Assert.Equal("+80", creado.transform.FindChild("textoCantidadPuntosBonus").GetComponent<TextMesh>().text);
		Assert.Contains(creado.transform.FindChild("palabraBonus").GetComponent<TextMesh>().text, new[] { "cool", "nice", "super" });
		Assert.Equal(80, Score.score);
		Assert.Equal(2, Bonus.repeticion);
		Assert.Equal(0, Bonus.contador);
		// The extra frame checks that only one bonus display ends up under the camera.
		Host.Frame();
		Assert.Single(Camera.main.GetComponentsInChildren(typeof(ControladorBonus)));
	}

	// The lose screen as the character creates it.
	static GameObject PantallaPerder()
	{
		// Turned into a prefab so that each death shows a fresh clone; again sits apart from the
		// Botones group, which holds retry and quit.
		GameObject pantalla = Escena.Obj("PantallaPerder", typeof(Animation), typeof(ControladorPantallaPerder));
		Escena.Hijo(pantalla, "textoPantallaPerder", typeof(TextMesh));
		GameObject botones = Escena.Hijo(pantalla, "Botones");
		Escena.Hijo(botones, "botonRetry", typeof(CircleCollider2D), typeof(Renderer)).transform.localPosition = new Vector3(-2, 0, -1);
		Escena.Hijo(botones, "botonQuit", typeof(CircleCollider2D), typeof(Renderer)).transform.localPosition = new Vector3(2, 0, -1);
		Escena.Hijo(pantalla, "again", typeof(CircleCollider2D)).transform.localPosition = new Vector3(0, 2, -1);
		return Host.Prefab(pantalla);
	}

	[Fact]
	public void AlCaerSePierdeUnaVidaYAgainVuelveAlUltimoCheckpoint()
	{
		Nivel.Nuevo();
		Personaje.GetComponent<Personaje>().pantallaPerder = PantallaPerder();
		foreach (string fondo in new[] { "FondoCercano", "FondoLejano", "FondoIntermedio" }) Escena.Obj(fondo);
		GameObject aviso = Escena.Obj("textoCheck");
		Escena.Hijo(aviso, "texto", typeof(Checkpoint));
		GameObject checkpoint = Escena.Tocable("checkpoint", 20, 0, typeof(CheckPoint));
		checkpoint.GetComponent<CheckPoint>().textoCheck = Host.Prefab(aviso);
		GameObject plataforma = Escena.Tocable("Plataforma", 30, 0);
		Host.Frame();
		// The snapshot the checkpoint should keep: score 300 and 12 gun bullets.
		Score.score = 300;
		WeaponSwitch.gunAmmo = 12;
		Tocar(checkpoint);
		Host.Frame();
		Assert.Same(Camera.main.transform, GameObject.Find("textoCheck(Clone)").transform.parent);

		// Changed after the checkpoint so the restore can be seen: again must bring back 300 and
		// 12.
		Score.score = 500;
		WeaponSwitch.gunAmmo = 4;
		Tocar(plataforma);
		Host.Wait(0.2f);
		Assert.Equal(2, Itinerario.cantidadVidas);
		GameObject pantalla = GameObject.Find("PantallaPerder(Clone)");
		Assert.Equal("you have fallen", pantalla.transform.FindChild("textoPantallaPerder").GetComponent<TextMesh>().text);
		Escena.Tocar(GameObject.Find("again"), TouchPhase.Began);
		// Sent by hand to close the lose screen, after which timeScale is 1 and the character is
		// back in the correr state.
		pantalla.SendMessage("setearTiempoNormal");
		Host.Frame();
		Assert.Null(GameObject.Find("PantallaPerder(Clone)"));
		Assert.Equal(300, Score.score);
		Assert.Equal(12, WeaponSwitch.gunAmmo);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("correr", Escena.De<Animator>("PersonajeAnimado").state);

		// With one life left, the next fall ends the game: the text reads game over and no again
		// button is offered.
		Itinerario.cantidadVidas = 1;
		Host.Wait(1);
		// Waiting and moving the platform away gives a new contact for the second fall.
		Alejar(plataforma);
		Tocar(plataforma);
		Host.Wait(0.3f);
		pantalla = GameObject.Find("PantallaPerder(Clone)");
		Assert.Equal("game over...", pantalla.transform.FindChild("textoPantallaPerder").GetComponent<TextMesh>().text);
		Assert.Null(GameObject.Find("again"));
		pantalla.SendMessage("mostrarBotones");
		Escena.Tocar(GameObject.Find("botonQuit"), TouchPhase.Ended);
		Assert.Equal("Presentacion", Application.loadedLevelName);
	}

	[Fact]
	public void ElFuegoQuemaYSalirDePantallaOQuedarseSinVidaMatan()
	{
		GameObject camara = Nivel.Nuevo();
		Personaje.GetComponent<Personaje>().pantallaPerder = PantallaPerder();
		Escena.Hijo(GameObject.Find("PersonajeAnimado"), "Fuego", typeof(ParticleSystem));
		Escena.Hijo(GameObject.Find("PersonajeAnimado"), "cuerpo", typeof(Renderer), typeof(FueraDePantalla));
		Escena.Obj("Filtro");
		Escena.Tocable("checkpoint", 50, 0, typeof(CheckPoint));
		GameObject trampa = Escena.Tocable("trampa", 20, 0, typeof(Fuego));
		// poderAgresion 30 takes vida down to 70, and the Fuego particles under the character play
		// for about two seconds.
		trampa.GetComponent<Fuego>().poderAgresion = 30;
		Host.Frame();
		Tocar(trampa);
		Assert.Equal(70, Itinerario.vida);
		Assert.True(Escena.De<ParticleSystem>("Fuego").isPlaying);
		Host.Wait(2.1f);
		Assert.False(Escena.De<ParticleSystem>("Fuego").isPlaying);

		// An empty life kills the character without a fall and costs one life.
		Itinerario.vida = 0;
		Host.Wait(0.2f);
		Assert.Equal("you have been killed", GameObject.Find("textoPantallaPerder").GetComponent<TextMesh>().text);
		Assert.Equal(2, Itinerario.cantidadVidas);

		Object.Destroy(GameObject.Find("PantallaPerder(Clone)"));
		Time.timeScale = 1;
		camara.SendMessage("autorizarEnemigos");
		// x -30 puts the character out of the camera's view, and that death takes the lives from 2
		// to 1.
		Personaje.transform.localPosition = new Vector3(-30, 0, 0);
		Host.Wait(0.2f);
		Assert.Equal("you got out of the screen", GameObject.Find("textoPantallaPerder").GetComponent<TextMesh>().text);
		Assert.Equal(1, Itinerario.cantidadVidas);
	}
}

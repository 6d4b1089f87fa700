/*
 * Builds levels through the Nivel and Escena helpers, drives them with Host.Frame and Host.Wait,
 * and reads back what the game scripts leave in components and static fields. The first test fills
 * OpcionesNivel and checks what one frame applies to terrain, weather, spawning, audio and scores.
 * The second runs and jumps the character over the wide ground. The third checks that the camera's
 * Constructor switches on what comes within reach and that the Destructor switches off what
 * reaches it.
 */
using UnityEngine;
using Xunit;

// A level's setup; running and jumping.
public class NivelTests
{
	[Fact]
	public void LasOpcionesDelNivelPreparanTerrenoClimaEnemigosYPuntajes()
	{
		GameObject camara = Escena.Nueva("Level_2");
		// The scene list is registered so the level's index can be found: Level_2 sits at index 2,
		// the value the ultimo_nivel assertion expects.
		Host.scenes.AddRange(new[] { "Presentacion", "Level_1", "Level_2" });
		OpcionesNivel o = Nivel.Opciones();
		o.terreno = new Texture2D();
		o.nombrePantalla = "the city";
		o.mostrarNombre = o.nieve = o.tormentaLluvia = true;
		o.colorInicio = Color.red;
		o.colorFinal = Color.black;
		o.enemigos = new GameObject[1];
		o.gunAmmo = 12;
		o.puntajeUnaEstrella = 500;
		o.cantidadBloques = 3;
		o.medidaBloque = 200;
		o.pozos = true;
		o.musicaPantalla = new AudioClip();
		Escena.Obj("Personaje", typeof(AudioSource));
		Escena.Obj("ObjetosPantalla");
		Escena.Obj("MainController", typeof(Spawn), typeof(Itinerario), typeof(MainController));
		// The Foreground holds one template Bloque with its parts, plus the Fin, Plataforma and
		// cp1 markers that are laid out from cantidadBloques 3 and medidaBloque 200.
		GameObject suelo = Escena.Obj("Foreground", typeof(ControladorBloques));
		GameObject bloque = Escena.Hijo(suelo, "Bloque");
		foreach (string parte in new[] { "Ground", "Limite", "Terreno", "Tierra" }) Escena.Hijo(bloque, parte, typeof(Renderer));
		Escena.Hijo(bloque, "Pozo", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().sprite = new Sprite();
		foreach (string parte in new[] { "Fin", "Plataforma", "cp1" }) Escena.Hijo(suelo, parte);
		// Set low on purpose: the options are expected to raise it to 100.
		Itinerario.vida = 10;
		Host.Frame();

		Assert.Same(o.terreno, Escena.De<Renderer>("Terreno").material.mainTexture);
		Assert.NotNull(GameObject.Find("nieve"));
		Assert.NotNull(GameObject.Find("storm"));
		// Nivel.Opciones created niebla, but its flag is off, so the setup is expected to leave it
		// unfindable.
		Assert.Null(GameObject.Find("niebla"));
		Assert.Equal("the city", Escena.De<GUIText>("NombreEscenario").text);
		Assert.Equal(new[] { "" }, Escena.De<Animation>("NombreEscenario").played);
		Assert.Same(o.enemigos, Escena.De<Spawn>("MainController").enemigos);
		Assert.Equal(4, Escena.De<Spawn>("MainController").rangoDeRepeticion);
		Assert.Same(o.musicaPantalla, Escena.De<AudioSource>("Personaje").clip);
		Assert.Equal(12, WeaponSwitch.gunAmmo);
		Assert.Equal(500, Escena.De<Itinerario>("MainController").puntajeUnaEstrella);
		Assert.Equal(1, camara.camera.backgroundColor.r, 2);
		Assert.Equal(100, Itinerario.vida);
		Assert.Equal(2, PlayerPrefs.GetInt("ultimo_nivel"));
		Assert.Equal("ObjetosPantalla", GameObject.Find("ObjetosPantalla").tag);

		// Taking away the three markers leaves the blocks: the template plus two copies make
		// three, matching cantidadBloques.
		Assert.Equal(3, suelo.transform.childCount - 3);
		Assert.Equal(400, suelo.transform.FindChild("Fin").localPosition.x);
		Assert.Equal(400, suelo.transform.FindChild("Plataforma").localScale.x);
		Assert.Equal(250, suelo.transform.FindChild("cp1").localPosition.x);
		Assert.Equal(199, bloque.transform.FindChild("Ground").localScale.x);
		Assert.True(bloque.transform.FindChild("Pozo").renderer.enabled);

		// With tormentaLluvia set, rain shows only after about 20 seconds, and by then the sky has
		// gone from colorInicio red (r 1) toward colorFinal black (r 0.8).
		Assert.Null(GameObject.Find("rain"));
		Host.Wait(20.1f);
		Assert.NotNull(GameObject.Find("rain"));
		Assert.Equal(0.8f, camara.camera.backgroundColor.r, 2);
	}

	[Fact]
	public void ElPersonajeCorreAceleraYSaltaSoloDesdeElSuelo()
	{
		GameObject camara = Nivel.Nuevo();
		Nivel.Suelo();
		Rigidbody2D cuerpo = GameObject.Find("Personaje").rigidbody2D;
		// Nivel.Nuevo leaves gravity at 0, so it is turned on here to let the character land on
		// the Suelo ground.
		cuerpo.gravityScale = 1;
		AnimatorPersonaje animado = Escena.De<AnimatorPersonaje>("PersonajeAnimado");
		animado.aceleracion = 1;
		animado.velocidadMaxima = 5;
		animado.alturaSalto = 750;
		GameObject fondo = Escena.Obj("fondo", typeof(Background));
		fondo.GetComponent<Background>().velocidad = 1;
		Escena.Hijo(fondo, "sprite", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().sprite = new Sprite();
		Host.Frame();
		Assert.Equal(3, fondo.transform.childCount);
		Assert.Equal(0, Escena.De<ControladorCamara>("Main Camera").velocidadCamara);

		// Until this message the camera stays still, with velocidadCamara 0.
		camara.SendMessage("autorizarEnemigos");
		Host.Wait(1);
		Assert.True(Spawn.crear);
		Assert.Equal(20.689f, GameObject.Find("GUI").transform.position.y, 3);
		Assert.Equal(5, camara.GetComponent<ControladorCamara>().velocidadCamara);
		Assert.True(camara.transform.position.x > 3);
		Assert.True(fondo.transform.position.x > 3);
		Assert.Equal(-7, GameObject.Find("Personaje").transform.localPosition.x, 0);

		Escena.Tocar(GameObject.Find("botonSaltar"), TouchPhase.Began);
		Host.Wait(0.1f);
		Assert.InRange(cuerpo.velocity.y, 14, 15);
		Host.Wait(0.5f);
		float subida = cuerpo.velocity.y;
		// Pressing jump in mid-air must not add speed, so the vertical velocity keeps falling
		// below the value read while rising.
		Escena.Tecla(KeyCode.Space);
		Host.Wait(0.1f);
		Assert.True(cuerpo.velocity.y < subida);
		Assert.True(camara.camera.orthographicSize > 9);

		Host.Wait(3);
		Assert.True(animado.grounded);
		Assert.True(cuerpo.velocity.y > -1);
		Escena.Tecla(KeyCode.Space);
		Host.Wait(0.1f);
		Assert.True(cuerpo.velocity.y > 13);
	}

	[Fact]
	public void ConstructorYEstructuraMuestranLoQueSeAlcanzaYDestructorApagaLoPasado()
	{
		GameObject camara = Nivel.Nuevo();
		GameObject item = Escena.Obj("caja");
		item.tag = "Item";
		item.transform.position = new Vector3(30, 0, 0);
		GameObject objeto = Escena.Hijo(item, "Objeto", typeof(CircleCollider2D), typeof(Objetos));
		objeto.tag = "Objeto";
		// As a child of the camera at local x 20, the Constructor's reach moves with the camera:
		// at camera x 0 it stops near 20, short of the item at 30 and the piso at 40.
		GameObject constructor = Escena.Hijo(camara, "Constructor", typeof(Constructor));
		constructor.transform.localPosition = new Vector3(20, 0, 0);
		GameObject estructura = Escena.Obj("estructura", typeof(ControladorEstructura));
		GameObject piso = Escena.Hijo(estructura, "piso");
		piso.transform.position = new Vector3(40, 0, 0);
		Escena.Tocable("Destructor", -30, 0, typeof(Destructor)).GetComponent<CircleCollider2D>().isTrigger = true;
		Host.Frame();
		camara.GetComponent<ControladorCamara>().moverse = true;
		Host.Frame();
		Assert.False(objeto.activeSelf);
		Assert.False(piso.activeSelf);

		// At camera x 25 the Constructor sits at 45, past both objects, so both come back on.
		camara.transform.position = new Vector3(25, 0, 0);
		Host.Frame();
		Assert.True(objeto.activeSelf);
		Assert.True(piso.activeSelf);

		// Moving the item onto the trigger Destructor at x -30 turns it off.
		item.transform.position = new Vector3(-30, 0, 0);
		Host.Frame();
		Assert.False(item.activeSelf);
	}
}

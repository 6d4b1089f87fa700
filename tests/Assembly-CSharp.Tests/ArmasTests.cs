/*
 * Fires the rocket and the napalm plane through the Disparar component that DisparosTests.Arma
 * sets up, then moves time on with Host.Wait and checks what the shot left behind: ammo, dead or
 * burning zombies, pushed objects and effect clones. The weapon prefabs are built in each test
 * from plain objects with named children and handed to Disparar's fields. WeaponSwitch's ammo
 * counts are static, so each test sets the count it needs right after Arma. Escena's assembly
 * attribute makes the tests run one at a time.
 */
using UnityEngine;
using Xunit;

// Rockets and napalm.
public class ArmasTests
{
	[Fact]
	public void ElCoheteCaeDondeSeTocaYExplotaEnElSueloMatandoZombies()
	{
		Disparar disparar = DisparosTests.Arma<Disparar>("rocket", 0);
		// Two rockets: the asserts below follow the count from 2 to 1 and then to 0.
		WeaponSwitch.rocketAmmo = 2;
		Nivel.Suelo();
		GameObject misil = Escena.Tocable("misil", 0, 4, typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(AudioSource), typeof(ControladorMisil));
		// A trigger collider, so its contacts send OnTriggerEnter2D rather than
		// OnCollisionEnter2D, as Physics2D.Tocar chooses.
		misil.GetComponent<CircleCollider2D>().isTrigger = true;
		misil.GetComponent<ControladorMisil>().animacionExplosion = Escena.Prefab("explosion");
		GameObject explosion = Escena.Hijo(misil, "Explosion", typeof(ExplosionMisil));
		explosion.GetComponent<ExplosionMisil>().intensidadExplosion = 1;
		// Circles touch when their centres are no further apart than the sum of their radii, so a
		// radius of 3 reaches the car, whose centre is one unit right of x 3 and whose radius is
		// 0.5, from a blast centred at x 3.
		explosion.AddComponent<CircleCollider2D>().radius = 3;
		explosion.collider2D.isTrigger = true;
		Escena.Hijo(misil, "Fuego");
		disparar.misilObjeto = Host.Prefab(misil);
		GameObject zombie = ZombiesTests.Zombie("Zombie", 3, -1.2f);
		GameObject auto = Escena.Tocable("auto", 4, -1, typeof(Rigidbody2D), typeof(Objetos));
		auto.tag = "Objeto";
		// With gravity scale 0 the physics step adds no fall speed to the car, so any velocity it
		// has later comes from a push.
		auto.rigidbody2D.gravityScale = 0;
		Host.Frame();

		Escena.Tocar(zombie, TouchPhase.Began);
		// Two touches in a row spend only one rocket: the count goes from 2 to 1 while the first
		// rocket is still out.
		Escena.Tocar(zombie, TouchPhase.Began);
		Assert.Equal(1, WeaponSwitch.rocketAmmo);
		// The clone sits at the zombie's x of 3, to three decimals, so the rocket comes down where
		// the finger touched.
		Assert.Equal(3, GameObject.Find("misil(Clone)").transform.position.x, 3);
		// After 1.5 s the zombie is dead, the car at x 4 has been pushed right, away from x 3, the
		// explosion prefab has a clone, and the rocket clone is gone.
		Host.Wait(1.5f);
		Assert.False(zombie.GetComponent<Enemigo>().vivo);
		Assert.True(auto.rigidbody2D.velocity.x > 0);
		Assert.NotNull(GameObject.Find("explosion(Clone)"));
		Assert.Null(GameObject.Find("misil(Clone)"));
		// After 0.6 s more, a touch fires again and uses the last rocket.
		Host.Wait(0.6f);
		Escena.Tocar(zombie, TouchPhase.Began);
		Assert.Equal(0, WeaponSwitch.rocketAmmo);
	}

	[Fact]
	public void ElAvionDelNapalmSueltaBombasQueQuemanZombies()
	{
		Disparar disparar = DisparosTests.Arma<Disparar>("napalm", 0);
		WeaponSwitch.napalmAmmo = 2;
		Nivel.Suelo();
		GameObject avion = Escena.Obj("avion", typeof(AudioSource), typeof(ControladorAvion));
		avion.GetComponent<ControladorAvion>().velocidad = 20;
		// The bomb is a grandchild of the plane, under Napalm; its body lets the physics step make
		// it fall, and its collider keeps the default radius of 0.5 and is not a trigger.
		GameObject bomba = Escena.Hijo(Escena.Hijo(avion, "Napalm"), "bomba", typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(ParticleSystem));
		bomba.AddComponent<CircleCollider2D>();
		bomba.AddComponent<ExplosionNapalm>();
		disparar.avionNapalm = Host.Prefab(avion);
		// The zombie stands at x 21 and gets a velocidad of 2 just below, so the later 0 shows
		// that it stopped.
		GameObject zombie = ZombiesTests.Zombie("Zombie", 21, -1.2f);
		Escena.Hijo(zombie, "Fuego", typeof(ParticleSystem), typeof(EncenderEnemigo)).GetComponent<EncenderEnemigo>().enabled = false;
		zombie.GetComponent<Enemigo>().velocidad = 2;
		Host.Frame();
		GameObject.Find("Main Camera").GetComponent<ControladorCamara>().moverse = true;

		Escena.Tocar(GameObject.Find("suelo"), TouchPhase.Began);
		Escena.Tocar(GameObject.Find("suelo"), TouchPhase.Began);
		// Two touches spend only one plane: napalm goes from 2 to 1.
		Assert.Equal(1, WeaponSwitch.napalmAmmo);
		Host.Wait(1.5f);
		GameObject llama = GameObject.Find("bomba(Clone)");
		// By 1.5 s the bomb clone has been taken out of the plane and put under MainController.
		Assert.True(llama.transform.parent == GameObject.Find("MainController").transform);
		Assert.False(zombie.GetComponent<Zombie>().prendido);
		// Its height is the same a second later, so it has stopped falling; an awake body with
		// gravity keeps moving down on each physics step unless its solid collider meets a
		// collider that has no body.
		float altura = llama.transform.position.y;
		Host.Wait(1);
		Assert.Equal(altura, llama.transform.position.y);
		// The zombie is on fire at 2.5 s, though it was not at 1.5 s.
		Assert.True(zombie.GetComponent<Zombie>().prendido);
		Assert.Equal(0, zombie.GetComponent<Enemigo>().velocidad);
		Assert.Equal(0, zombie.GetComponent<Enemigo>().poderAgresion);
		Host.Wait(1);
		// A second later the arm sprite's red channel is below 1.
		Assert.True(zombie.transform.FindChild("Partes").FindChild("brazo").GetComponent<SpriteRenderer>().color.r < 1);
		Host.Wait(0.6f);
		Escena.Tocar(GameObject.Find("suelo"), TouchPhase.Began);
		// Another 0.6 s on, a touch spends the last napalm.
		Assert.Equal(0, WeaponSwitch.napalmAmmo);
	}
}

// Choosing weapons, their ammo and the low ammo alerts.
public class WeaponSwitchTests
{
	/// <summary>
	/// Counts the objects tagged Alerta whose GUIText shows exactly that text, so the asserts can
	/// tell one alert from none or from two.
	/// </summary>
	static int Alertas(string texto)
	{
		return System.Array.FindAll(GameObject.FindGameObjectsWithTag("Alerta"), a => a.guiText.text == texto).Length;
	}

	[Fact]
	public void LaPantallaDeArmasEligeUnaConBalasYAvisaPocaMunicion()
	{
		Nivel.Nuevo();
		GameObject boton = GameObject.Find("botonWeapons");
		WeaponSwitch ws = boton.AddComponent<WeaponSwitch>();
		ws.gunImg = new Sprite();
		ws.napalmImg = new Sprite();
		Escena.Hijo(boton, "arma", typeof(GUITexture));
		Escena.Hijo(boton, "tipoArma", typeof(GUIText));
		Escena.Hijo(boton, "ammoAmount", typeof(GUIText));
		GameObject pantalla = Escena.Obj("pantalla", typeof(Animation), typeof(PantallaWeapons));
		pantalla.GetComponent<PantallaWeapons>().fondoSeleccionada = new Sprite();
		float x = -6;
		// x goes up by 3 before each use, starting from -6, so the four boxes sit at x -3, 0, 3
		// and 6.
		foreach (string caja in new[] { "gunBox", "machineGunBox", "rocketBox", "napalmBox" }) {
			GameObject c = Escena.Hijo(pantalla, caja, typeof(CircleCollider2D));
			c.transform.localPosition = new Vector3(x += 3, 0, 0);
			Escena.Hijo(c, "disabled");
			Escena.Hijo(c, "ammoAmount", typeof(TextMesh));
			Escena.Hijo(c, "fondo", typeof(SpriteRenderer));
		}
		ws.pantallaWeapons = Host.Prefab(pantalla);
		GameObject alerta = Escena.Obj("Alerta", typeof(GUIText), typeof(Animation), typeof(EfectoAlerta));
		alerta.guiText.enabled = false;
		GameObject contador = Escena.Obj("contadorBalas", typeof(GUIText), typeof(ContadorBalas));
		contador.GetComponent<ContadorBalas>().prefabLowAmmo = Escena.Prefab("lowAmmo", typeof(Animation), typeof(AudioSource), typeof(ControladorLowAmmo));
		// Gun and napalm have ammo, while the machine gun and the rocket have none; the boxes show
		// this through their disabled children.
		WeaponSwitch.gunAmmo = 5;
		WeaponSwitch.napalmAmmo = 2;
		WeaponSwitch.machineGunAmmo = WeaponSwitch.rocketAmmo = WeaponSwitch.currentAmmo = 0;
		Host.Frame();
		Assert.Equal("ammo : 5", boton.transform.FindChild("ammoAmount").guiText.text);
		Assert.Same(ws.gunImg.texture, boton.transform.FindChild("arma").guiTexture.texture);

		// A touch on the button, then a frame, brings up the weapons screen, which is found by
		// name without (Clone).
		Escena.Tocar(boton, TouchPhase.Began);
		Host.Frame();
		GameObject abierta = GameObject.Find("pantallaWeapons");
		// The gun has 5 rounds, so its disabled mark is hidden; the machine gun has 0, so its mark
		// shows.
		Assert.False(abierta.transform.FindChild("gunBox").FindChild("disabled").gameObject.activeSelf);
		Assert.True(abierta.transform.FindChild("machineGunBox").FindChild("disabled").gameObject.activeSelf);
		Assert.Equal("ammo : 2", abierta.transform.FindChild("napalmBox").FindChild("ammoAmount").GetComponent<TextMesh>().text);
		// The current weapon, gun, gets fondoSeleccionada as its box background.
		Assert.Same(ws.pantallaWeapons.GetComponent<PantallaWeapons>().fondoSeleccionada, abierta.transform.FindChild("gunBox").FindChild("fondo").GetComponent<SpriteRenderer>().sprite);

		Escena.Tocar(abierta.transform.FindChild("napalmBox").gameObject, TouchPhase.Began);
		// The screen's two messages are sent by hand before the frame that applies the choice.
		abierta.SendMessage("pantallaActivada");
		abierta.SendMessage("pantallaDesactivada");
		Host.Frame();
		// Choosing napalm leaves time at normal speed, closes the screen, raises one napalm alert
		// and puts the napalm image on the button.
		Assert.Equal("napalm", WeaponSwitch.current);
		Assert.Equal(1, Time.timeScale);
		Assert.Null(GameObject.Find("pantallaWeapons"));
		Assert.Equal(1, Alertas("napalm"));
		Assert.Same(ws.napalmImg.texture, boton.transform.FindChild("arma").guiTexture.texture);

		// With napalm at 0, 0.1 s is enough for the current weapon to fall back to gun.
		WeaponSwitch.napalmAmmo = 0;
		Host.Wait(0.1f);
		Assert.Equal("gun", WeaponSwitch.current);
		// Three gun rounds count as low ammo: one alert, one lowAmmo clone under the camera and a
		// red counter.
		WeaponSwitch.gunAmmo = 3;
		Host.Wait(0.1f);
		Assert.Equal(1, Alertas("low ammo"));
		int avisos = 0;
		foreach (Transform hijo in Camera.main.transform) if (hijo.name == "lowAmmo(Clone)") avisos++;
		Assert.Equal(1, avisos);
		Assert.Equal(Color.red, contador.guiText.color);
		// Five seconds later, no alert with either text is left.
		Host.Wait(5);
		Assert.Equal(0, Alertas("low ammo") + Alertas("napalm"));
	}
}

/*
 * Checks the magic box and three magic effects by building a level with the alert text and the
 * foreground those effects use, then timing them with Host.Wait. The box test spawns the box
 * through ControladorMagias, moves it onto the character and follows the slow-motion presentation,
 * the jump boost and its end. The other tests add a magic component directly and check what it
 * changes while it lasts and what it restores afterwards. Statics such as Itinerario.magia,
 * Itinerario.vida and Spawn.sizeEnemigo carry the effects' state between scripts.
 */
using UnityEngine;
using Xunit;

// The magic box and its magics.
public class MagiaTests
{
	/// <summary>
	/// This helper is named Nivel like the level-building class, so the call inside needs global::
	/// to reach that class rather than this method.
	/// </summary>
	static GameObject Nivel()
	{
		GameObject camara = global::Nivel.Nuevo();
		Escena.Obj("Alerta", typeof(GUIText), typeof(Animation), typeof(EfectoAlerta)).guiText.enabled = false;
		Escena.Obj("Foreground", typeof(Animation));
		return camara;
	}

	[Fact]
	public void LaCajaPresentaUnaMagiaAlAzarQueTerminaASuTiempo()
	{
		GameObject camara = Nivel();
		Escena.Obj("PosicionesMagia");
		Escena.Obj("posicionMagia").tag = "posicionMagia";
		Escena.Obj("tituloMagia", typeof(TextMesh));
		GameObject salto = Escena.Obj("megaSalto", typeof(OpcionesMagia), typeof(MagiaMegaSalto));
		salto.GetComponent<OpcionesMagia>().tituloMagia = "mega jump";
		salto.GetComponent<MagiaMegaSalto>().alturaSalto = 50;
		salto.GetComponent<MagiaMegaSalto>().duracionMagia = 3;
		GameObject caja = Escena.Tocable("Magia", 0, 0, typeof(AudioSource), typeof(Animation), typeof(Magia));
		caja.collider2D.isTrigger = true;
		caja.GetComponent<Magia>().magia = new[] { Host.Prefab(salto) };
		Escena.Hijo(caja, "PresentacionMagia", typeof(Animation), typeof(AudioSource), typeof(PresentacionMagia));
		// The box is registered as the "Magia" resource, and the loop below waits for a
		// "Magia(Clone)" made from it.
		Resources.prefabs["Magia"] = Host.Prefab(caja);
		Escena.De<AnimatorPersonaje>("PersonajeAnimado").alturaSalto = 10;
		Host.Frame();
		// The camera must be moving. The loop keeps constructing ControladorMagias until a
		// Magia(Clone) exists, because a single construction may not place a box.
		camara.GetComponent<ControladorCamara>().moverse = true;
		while (GameObject.Find("Magia(Clone)") == null) new ControladorMagias();
		Host.Frame();
		Assert.Equal("mega jump", Escena.De<TextMesh>("tituloMagia").text);
		Assert.Null(GameObject.Find("PresentacionMagia"));

		// Touching the box slows time to 0.03 and stops the camera while the presentation plays.
		// sendDestruir ends the presentation, restores speed 1 and camera motion, and starts the
		// box's only magic, megaSalto.
		GameObject.Find("Magia(Clone)").transform.position = GameObject.Find("Personaje").transform.position;
		Host.Frame();
		Assert.Equal(0.03f, Time.timeScale);
		Assert.False(camara.GetComponent<ControladorCamara>().moverse);
		Assert.Equal("presentacionMagia", Escena.De<Animation>("PresentacionMagia").played[0]);
		GameObject.Find("PresentacionMagia").SendMessage("sendDestruir");
		Host.Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.True(camara.GetComponent<ControladorCamara>().moverse);
		Assert.Equal("megaSalto", Itinerario.magia);
		// While the jump magic lasts, the jump height is the magic's 50 instead of the character's
		// 10, and the animator runs at 1.3.
		Assert.Equal(50, Escena.De<AnimatorPersonaje>("PersonajeAnimado").alturaSalto);
		Assert.Equal(1.3f, Escena.De<Animator>("PersonajeAnimado").speed);

		// After 2.1 s the magic has ended: its name is cleared, the jump height is back to 10, an
		// alert says so and the box is gone.
		Host.Wait(2.1f);
		Assert.Equal("", Itinerario.magia);
		Assert.Equal(10, Escena.De<AnimatorPersonaje>("PersonajeAnimado").alturaSalto);
		Assert.Equal("The magic is over", GameObject.Find("alerta_1").guiText.text);
		Assert.Null(GameObject.Find("Magia(Clone)"));
	}

	[Fact]
	public void ElMegaPersonajeCreceNoRecibeDanoMataZombiesYLanzaObjetos()
	{
		Nivel();
		GameObject personaje = GameObject.Find("Personaje");
		GameObject zombie = ZombiesTests.Zombie("zombie", 20, 0);
		// The car's gravity is off, so its velocity comes from being thrown rather than from
		// falling. It is parented under an object named item.
		GameObject auto = Escena.Tocable("auto", 30, 0, typeof(Rigidbody2D), typeof(Objetos));
		auto.transform.parent = Escena.Obj("item").transform;
		auto.rigidbody2D.gravityScale = 0;
		GameObject magia = Escena.Obj("mega", typeof(MagiaMegaPersonaje));
		magia.GetComponent<MagiaMegaPersonaje>().sizePersonaje = 1.5f;
		magia.GetComponent<MagiaMegaPersonaje>().duracionMagia = 2;
		magia.GetComponent<MagiaMegaPersonaje>().velocidadPersonaje = 12;
		// After one second the character has grown to at least the 1.5 size and runs at the
		// magic's top speed of 12.
		Host.Wait(1);
		Assert.True(personaje.transform.localScale.x >= 1.5f);
		Assert.Equal(12, Escena.De<AnimatorPersonaje>("PersonajeAnimado").velocidadMaxima);
		// vida is reset to 100 so that any damage from the overlapping zombie would show. The test
		// expects no damage, a dead zombie and the car thrown at 50 or more on x.
		Itinerario.vida = 100;
		zombie.transform.position = personaje.transform.position;
		auto.transform.position = personaje.transform.position;
		Host.Frame();
		Assert.Equal(100, Itinerario.vida);
		Assert.False(zombie.GetComponent<Enemigo>().vivo);
		Assert.True(auto.rigidbody2D.velocity.x >= 50);

		// Two more seconds pass the 2 s duration: the scale is back to 1, the character can be
		// hurt again and the magic object has destroyed itself.
		Host.Wait(2);
		Assert.Equal(1, personaje.transform.localScale.x);
		Assert.True(Itinerario.personajeAgredible);
		Assert.Null(GameObject.Find("mega"));
	}

	[Fact]
	public void MegaZombiesYVeryTiredCambianElJuegoMientrasDuran()
	{
		Nivel();
		// Both magics run at once. MegaZombies sets the spawn size to 2, while VeryTired slows the
		// animator to 0.7 and caps speed at 3. After VeryTired's 2 s the earlier cap of 8 and
		// speed 1 return, but MegaZombies lasts until the 13 s wait, when the size is 1 again.
		GameObject zombies = Escena.Obj("zombies", typeof(MagiaMegaZombies));
		zombies.GetComponent<MagiaMegaZombies>().sizeZombies = 2;
		GameObject cansado = Escena.Obj("cansado", typeof(MagiaVeryTired));
		cansado.GetComponent<MagiaVeryTired>().duracionMagia = 2;
		cansado.GetComponent<MagiaVeryTired>().velocidadMaxima = 3;
		Escena.De<AnimatorPersonaje>("PersonajeAnimado").velocidadMaxima = 8;
		Host.Frame();
		Assert.Equal(2, Spawn.sizeEnemigo);
		Assert.Equal(0.7f, Escena.De<Animator>("PersonajeAnimado").speed);
		Assert.Equal(3, Escena.De<AnimatorPersonaje>("PersonajeAnimado").velocidadMaxima);
		Host.Wait(2.1f);
		Assert.Equal(1, Escena.De<Animator>("PersonajeAnimado").speed);
		Assert.Equal(8, Escena.De<AnimatorPersonaje>("PersonajeAnimado").velocidadMaxima);
		Host.Wait(13);
		Assert.Equal(1, Spawn.sizeEnemigo);
		Assert.Null(GameObject.Find("zombies"));
	}
}

/*
 * Tests enemy spawning, a zombie's walk and attack, the bat's dive, and the removal of enemies
 * that leave the screen. Zombie builds a tagged enemy with shadow and arm children, and
 * PartidaTests also uses it for the bonus.
 */
using UnityEngine;
using Xunit;

// Zombies, bats and their spawning.
public class ZombiesTests
{
	internal static GameObject Zombie(string nombre, float x, float y)
	{
		GameObject zombie = Escena.Tocable(nombre, x, y, typeof(Animator), typeof(Enemigo), typeof(Zombie));
		zombie.tag = "Enemigo";
		Escena.Hijo(Escena.Hijo(zombie, "Otros"), "sombra", typeof(SpriteRenderer));
		// The arm's gravity is turned off so it does not fall on its own.
		Escena.Hijo(Escena.Hijo(zombie, "Partes"), "brazo", typeof(Rigidbody2D), typeof(SpriteRenderer)).rigidbody2D.gravityScale = 0;
		return zombie;
	}

	[Fact]
	public void SpawnCreaEnemigosDelanteDelPersonajeMientrasVive()
	{
		GameObject camara = Nivel.Nuevo();
		// Spawned enemies take their y of -2 from this Normal marker and their scale x from
		// sizeEnemigo 2.
		Escena.Obj("Normal").transform.position = new Vector3(0, -2, 0);
		GameObject main = GameObject.Find("MainController");
		main.AddComponent<Spawn>().enemigos = new[] { Host.Prefab(Zombie("zombie", 0, 0)) };
		Host.Frame();
		Spawn.sizeEnemigo = 2;
		camara.SendMessage("autorizarEnemigos");
		Host.Wait(3);
		GameObject[] zombies = GameObject.FindGameObjectsWithTag("Enemigo");
		Assert.True(zombies.Length >= 2);
		Assert.InRange(zombies[0].transform.position.x, 38, 41);
		Assert.Equal(-2, zombies[0].transform.position.y);
		Assert.Equal(2, zombies[0].transform.localScale.x);

		// With the character disabled and life at 0, spawning must stop, so two counts taken three
		// seconds apart must match.
		Escena.De<Personaje>("Personaje").enabled = false;
		Itinerario.vida = 0;
		Host.Wait(3);
		int creados = GameObject.FindGameObjectsWithTag("Enemigo").Length;
		Host.Wait(3);
		Assert.Equal(creados, GameObject.FindGameObjectsWithTag("Enemigo").Length);
	}

	[Fact]
	public void ElZombieCaminaGiraEnElLimiteYLastimaAlPersonaje()
	{
		GameObject camara = Nivel.Nuevo();
		Resources.prefabs["EfectoSangre"] = Escena.Prefab("EfectoSangre");
		GameObject zombie = Zombie("zombie", 0, -1.2f);
		zombie.GetComponent<Enemigo>().velocidad = -2;
		zombie.GetComponent<Zombie>().atacar = true;
		Escena.Tocable("limite", 3, -1.2f).tag = "Limite";
		Host.Frame();
		camara.GetComponent<ControladorCamara>().moverse = true;
		PlayerPrefs.SetInt("vibracion", 1);
		Bonus.contador = 5;
		Host.Wait(1.2f);
		// At the limite the speed flips from -2 to 2 and the sprite turns around (scale x -1).
		Assert.Equal(2, zombie.GetComponent<Enemigo>().velocidad);
		Assert.Equal(-1, zombie.transform.localScale.x);
		Assert.Equal(zombie.transform.position.x + 4, (float)zombie.GetComponent<Animator>().parameters["distancia"], 3);

		Host.Wait(2.5f);
		// One attack takes vida to 80, resets Bonus.contador from 5 to 0, vibrates once and leaves
		// a blood clone; a second later vida is still 80.
		Assert.Equal(80, Itinerario.vida);
		Assert.Equal(0, Bonus.contador);
		Assert.Equal(1, Handheld.vibrations);
		Assert.NotNull(GameObject.Find("EfectoSangre(Clone)"));
		Host.Wait(1);
		Assert.Equal(80, Itinerario.vida);
	}

	[Fact]
	public void ElMurcielagoSeLanzaYLosEnemigosQueSalenDePantallaSeVan()
	{
		Nivel.Nuevo();
		GameObject murcielago = Escena.Obj("murcielago", typeof(ComportamientoVampiro));
		murcielago.transform.position = new Vector3(5, 3, 0);
		GameObject enemigo = Escena.Obj("enemigo");
		Escena.Hijo(enemigo, "sprite", typeof(Renderer), typeof(EnemigoVisible));
		Host.Wait(1);
		Assert.Equal(3, murcielago.transform.position.x, 1);
		Assert.Equal(-3, murcielago.transform.position.y, 1);

		// An exit before the enemy has been seen must not remove it; after five seconds in view at
		// the origin, the second exit does.
		enemigo.transform.position = new Vector3(50, 0, 0);
		Host.Frame();
		enemigo.transform.position = Vector3.zero;
		Host.Wait(5);
		enemigo.transform.position = new Vector3(50, 0, 0);
		Host.Frame();
		Assert.Null(GameObject.Find("enemigo"));
	}
}

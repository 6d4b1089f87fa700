using UnityEngine;
using Xunit;

// Job 13: rockets and napalm.
public class ArmasTests
{
	[Fact]
	public void ElCoheteCaeDondeSeTocaYExplotaEnElSueloMatandoZombies()
	{
		Disparar disparar = DisparosTests.Arma<Disparar>("rocket", 0);
		WeaponSwitch.rocketAmmo = 2;
		Nivel.Suelo();
		GameObject misil = Escena.Tocable("misil", 0, 4, typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(AudioSource), typeof(ControladorMisil));
		misil.GetComponent<CircleCollider2D>().isTrigger = true;
		misil.GetComponent<ControladorMisil>().animacionExplosion = Escena.Prefab("explosion");
		GameObject explosion = Escena.Hijo(misil, "Explosion", typeof(ExplosionMisil));
		explosion.GetComponent<ExplosionMisil>().intensidadExplosion = 1;
		explosion.AddComponent<CircleCollider2D>().radius = 3;
		explosion.collider2D.isTrigger = true;
		Escena.Hijo(misil, "Fuego");
		disparar.misilObjeto = Host.Prefab(misil);
		GameObject zombie = ZombiesTests.Zombie("Zombie", 3, -1.2f);
		GameObject auto = Escena.Tocable("auto", 4, -1, typeof(Rigidbody2D), typeof(Objetos));
		auto.tag = "Objeto";
		auto.rigidbody2D.gravityScale = 0;
		Host.Frame();

		Escena.Tocar(zombie, TouchPhase.Began);
		Escena.Tocar(zombie, TouchPhase.Began);
		Assert.Equal(1, WeaponSwitch.rocketAmmo);
		Assert.Equal(3, GameObject.Find("misil(Clone)").transform.position.x, 3);
		Host.Wait(1.5f);
		Assert.False(zombie.GetComponent<Enemigo>().vivo);
		Assert.True(auto.rigidbody2D.velocity.x > 0);
		Assert.NotNull(GameObject.Find("explosion(Clone)"));
		Assert.Null(GameObject.Find("misil(Clone)"));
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
		GameObject bomba = Escena.Hijo(Escena.Hijo(avion, "Napalm"), "bomba", typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(ParticleSystem));
		bomba.AddComponent<CircleCollider2D>();
		bomba.AddComponent<ExplosionNapalm>();
		disparar.avionNapalm = Host.Prefab(avion);
		GameObject zombie = ZombiesTests.Zombie("Zombie", 8, -1.2f);
		Escena.Hijo(zombie, "Fuego", typeof(ParticleSystem), typeof(EncenderEnemigo)).GetComponent<EncenderEnemigo>().enabled = false;
		zombie.GetComponent<Enemigo>().velocidad = 1;
		Host.Frame();

		Escena.Tocar(GameObject.Find("suelo"), TouchPhase.Began);
		Escena.Tocar(GameObject.Find("suelo"), TouchPhase.Began);
		Assert.Equal(1, WeaponSwitch.napalmAmmo);
		Host.Wait(1.5f);
		Assert.True(GameObject.Find("bomba(Clone)").transform.parent == GameObject.Find("MainController").transform);
		Assert.True(zombie.GetComponent<Zombie>().prendido);
		Assert.Equal(0, zombie.GetComponent<Enemigo>().velocidad);
		Assert.Equal(0, zombie.GetComponent<Enemigo>().poderAgresion);
		Host.Wait(1);
		Assert.True(zombie.transform.FindChild("Partes").FindChild("brazo").GetComponent<SpriteRenderer>().color.r < 1);
		Host.Wait(0.6f);
		Escena.Tocar(GameObject.Find("suelo"), TouchPhase.Began);
		Assert.Equal(0, WeaponSwitch.napalmAmmo);
	}
}

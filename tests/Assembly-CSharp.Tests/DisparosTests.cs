/*
 * Fires the gun and the machine gun at zombies and objects, by touch and by mouse click, and
 * checks kills, score, ammo and what the hit objects do. Arma builds a new level with the shooting
 * component on MainController and its prefabs set, and ArmasTests calls it too; each test then
 * adds its targets, runs a first frame and fires with Escena.Tocar or Escena.Clic.
 */
using UnityEngine;
using Xunit;

// Shooting with the gun and the machine gun, by touch and by mouse.
public class DisparosTests
{
	/// <summary>
	/// T must have public fields named agujeroBala, explosion and sinBalas: GetField returns null
	/// for a missing name, and SetValue on that null throws. balas goes into both gun and machine
	/// gun ammo, and the kill and bonus counters are zeroed so that each test counts from 0.
	/// </summary>
	internal static T Arma<T>(string arma, int balas) where T : Component
	{
		Nivel.Nuevo();
		T disparar = GameObject.Find("MainController").AddComponent<T>();
		GameObject agujero = Escena.Prefab("agujero", typeof(Animation), typeof(SpriteRenderer));
		typeof(T).GetField("agujeroBala").SetValue(disparar, agujero);
		typeof(T).GetField("explosion").SetValue(disparar, Escena.Prefab("explosion"));
		typeof(T).GetField("sinBalas").SetValue(disparar, new AudioClip());
		PlayerPrefs.SetInt("sonidos", 1);
		WeaponSwitch.current = arma;
		WeaponSwitch.gunAmmo = WeaponSwitch.machineGunAmmo = balas;
		Itinerario.enemigosMatados = Bonus.contador = 0;
		return disparar;
	}

	[Fact]
	public void UnDisparoMataAlZombieSumaSuScoreYCuentaLaMuerte()
	{
		Arma<Disparar>("gun", 5);
		GameObject zombie = ZombiesTests.Zombie("Zombie", 3, 0);
		zombie.GetComponent<Enemigo>().scoreGanado = 100;
		Host.Frame();
		// A touch on the pause button must not fire: the ammo is still 5.
		Escena.Tocar(GameObject.Find("botonPausa"), TouchPhase.Began);
		Assert.Equal(5, WeaponSwitch.gunAmmo);
		Escena.Tocar(zombie, TouchPhase.Began);

		// After one shot, morir has added scoreGanado, 100, to Score.score and counted one kill,
		// and the rounds have gone from 5 to 4.
		Assert.False(zombie.GetComponent<Enemigo>().vivo);
		Assert.Equal(100, Score.score);
		Assert.Equal(1, Itinerario.enemigosMatados);
		Assert.Equal(1, Bonus.contador);
		Assert.Equal(4, WeaponSwitch.gunAmmo);
		Assert.NotEqual(Vector2.zero, zombie.transform.FindChild("Partes").FindChild("brazo").rigidbody2D.velocity);

		// A second touch on the dead zombie changes nothing: morir returns false once vivo is
		// false, and the zombie's collider is off.
		Escena.Tocar(zombie, TouchPhase.Began);
		Assert.Equal(100, Score.score);
		// 2.1 s is just past the 2 s delay that explotarEnemigo passes to Destroy.
		Host.Wait(2.1f);
		Assert.Null(GameObject.Find("Zombie"));
	}

	[Fact]
	public void LaAmetralladoraNecesitaDosDisparosParaUnZombieGrande()
	{
		Arma<Disparar2>("machine gun", 3);
		GameObject modelo = Host.Prefab(ZombiesTests.Zombie("Zombie", 3, 0));
		Host.Frame();
		GameObject zombie = (GameObject)Object.Instantiate(modelo);
		// The instance is twice the prefab's scale: the first click leaves it alive, the second
		// kills it, and the rounds go from 3 to 1.
		zombie.transform.localScale = zombie.transform.localScale * 2;
		Host.Frame();
		Escena.Clic(zombie);
		Assert.True(zombie.GetComponent<Enemigo>().vivo);
		Escena.Clic(zombie);
		Assert.False(zombie.GetComponent<Enemigo>().vivo);
		Assert.Equal(1, WeaponSwitch.machineGunAmmo);
	}

	[Fact]
	public void LaAmetralladoraSostenidaDisparaUnasDiezVecesPorSegundo()
	{
		Arma<Disparar>("machine gun", 50);
		Host.Frame();
		// A finger held still at the screen centre, (400, 240) on the 800 by 480 screen, for one
		// second: of the 50 rounds, 8 to 10 are spent.
		Input.SetTouches(new Touch(new Vector2(Screen.width / 2, Screen.height / 2), TouchPhase.Stationary));
		Host.Wait(1);
		Assert.InRange(WeaponSwitch.machineGunAmmo, 40, 42);
	}

	[Fact]
	public void LosObjetosExplotanOSePrendenFuegoYSinBalasSuenaVacio()
	{
		Arma<Disparar2>("gun", 12);
		Escena.Obj("fondoBlanco").tag = "PantallaEnemigos";
		GameObject tanque = Escena.Tocable("Objeto", 3, 0, typeof(Animation), typeof(ObjetoExplotable));
		tanque.tag = "ObjetoExplotable";
		tanque.GetComponent<ObjetoExplotable>().potenciaX = tanque.GetComponent<ObjetoExplotable>().potenciaY = 100;
		GameObject pedazo = Escena.Hijo(tanque, "ObjetoExplotable", typeof(Rigidbody2D), typeof(Animation), typeof(CircleCollider2D));
		// Raycast picks the lowest z among the colliders that hold the point, so the piece at z 1
		// lies behind the tank at z 0 and the click hits the tank.
		pedazo.transform.localPosition = new Vector3(0, 0, 1);
		GameObject auto = Escena.Tocable("auto", -3, 0, typeof(Objetos));
		auto.tag = "Objeto";
		GameObject fuego = Escena.Hijo(auto, "Fuego", typeof(ParticleSystem));
		Host.Frame();

		Escena.Clic(tanque);
		Assert.NotEqual(Vector2.zero, pedazo.rigidbody2D.velocity);
		Assert.Equal(new[] { "parpadeo-explotacion" }, tanque.animation.played);
		Host.Wait(1.3f);
		// The piece is back to zero velocity after 1.3 s; the physics step alone would not do
		// that, because gravity keeps pulling an awake body and the ground cancels only the
		// falling part.
		Assert.Equal(Vector2.zero, pedazo.rigidbody2D.velocity);
		// Of 12 rounds, one went on the tank, leaving 11: ten clicks do not light the car, and the
		// eleventh does and empties the gun.
		for (int i = 0; i < 10; i++) Escena.Clic(auto);
		Assert.False(fuego.particleSystem.isPlaying);
		Escena.Clic(auto);
		Assert.True(fuego.particleSystem.isPlaying);
		Assert.Equal(0, WeaponSwitch.gunAmmo);

		AudioSource.playedAtPoint.Clear();
		// A click on the sky with no ammo plays one sound at a point and leaves the count at 0.
		Escena.Clic(Escena.Obj("cielo"));
		Assert.Single(AudioSource.playedAtPoint);
		Assert.Equal(0, WeaponSwitch.gunAmmo);
	}
}

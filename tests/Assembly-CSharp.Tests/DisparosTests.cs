using UnityEngine;
using Xunit;

public class DisparosTests
{
	static GameObject Zombie(float x)
	{
		GameObject zombie = Escena.Tocable("Zombie", x, 0, typeof(Enemigo));
		zombie.tag = "Enemigo";
		zombie.GetComponent<Enemigo>().scoreGanado = 100;
		Escena.Hijo(Escena.Hijo(zombie, "Otros"), "sombra", typeof(SpriteRenderer));
		Escena.Hijo(Escena.Hijo(zombie, "Partes"), "brazo", typeof(Rigidbody2D));
		return zombie;
	}

	static void Arma(string arma, int balas)
	{
		Escena.Boton("botonSaltar", 0.05f, 0.05f);
		Escena.Boton("botonPausa", 0.95f, 0.95f);
		Escena.Boton("botonWeapons", 0.95f, 0.05f);
		GameObject main = Escena.Obj("MainController", typeof(Disparar));
		main.GetComponent<Disparar>().agujeroBala = Escena.Prefab("agujero", typeof(Animation), typeof(SpriteRenderer));
		WeaponSwitch.current = arma;
		WeaponSwitch.gunAmmo = balas;
		Score.score = 0;
		Itinerario.enemigosMatados = 0;
	}

	[Fact]
	public void UnDisparoMataAlZombieSumaSuScoreYCuentaLaMuerte()
	{
		Escena.Nueva("Level_1");
		Arma("gun", 5);
		GameObject zombie = Zombie(3);
		Escena.Tocar(zombie, TouchPhase.Began);

		Assert.False(zombie.GetComponent<Enemigo>().vivo);
		Assert.Equal(100, Score.score);
		Assert.Equal(1, Itinerario.enemigosMatados);
		Assert.Equal(4, WeaponSwitch.gunAmmo);
		Assert.NotEqual(Vector2.zero, zombie.transform.FindChild("Partes").FindChild("brazo").rigidbody2D.velocity);

		Escena.Tocar(zombie, TouchPhase.Began);
		Assert.Equal(100, Score.score);
		Host.Wait(2.1f);
		Assert.Null(GameObject.Find("Zombie"));
	}
}

using UnityEngine;
using Xunit;

// Jobs 15 to 17: pickups, the bonus, death and checkpoints.
public class PartidaTests
{
	static GameObject Personaje { get { return GameObject.Find("Personaje"); } }

	// Puts the object on the character: their colliders start to overlap.
	static void Tocar(GameObject go)
	{
		go.collider2D.isTrigger = true;
		go.transform.position = Personaje.transform.position;
		Host.Frame();
	}

	static void Alejar(GameObject go)
	{
		go.transform.position = new Vector3(40, 40, 0);
		Host.Frame();
	}

	[Fact]
	public void LasRecargasDanBalasVidaYMonedasUnaSolaVez()
	{
		Nivel.Nuevo();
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
		Assert.Equal(6, grupo.transform.childCount);
		Transform ultima = null;
		foreach (Transform copia in grupo.transform) ultima = copia;
		Assert.Equal(new Vector3(4, -2, 0).ToString(), ultima.localPosition.ToString());

		Tocar(balas);
		Alejar(balas);
		Tocar(balas);
		Assert.Equal(4, WeaponSwitch.rocketAmmo);
		Assert.Equal("rocket ammo : +3", GameObject.Find("alerta_1").guiText.text);

		Itinerario.vida = 80;
		Tocar(vida);
		Assert.Equal(100, Itinerario.vida);

		Tocar(moneda);
		Alejar(moneda);
		Tocar(moneda);
		Assert.Equal(50, Score.score);
		Assert.False(moneda.renderer.enabled);
		Host.Wait(1.2f);
		Assert.Null(GameObject.Find("moneda"));
	}
}

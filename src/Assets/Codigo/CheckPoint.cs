/*
 * Keeps a shared respawn snapshot in static fields and refreshes it when the character first
 * enters this trigger. Start writes the level-start values: camera position, life 100, score 0,
 * zero background positions and the current ammo. Every CheckPoint writes these same values, so
 * the order in which they start does not matter. On a trigger, the snapshot takes the live score,
 * position, life, background x positions and ammo, so the most recently reached checkpoint wins.
 */
using System;
using UnityEngine;

[Serializable]
public class CheckPoint : MonoBehaviour
{
	public AudioClip sonidoCheckpoint;
	public GameObject textoCheck;

	[NonSerialized]
	public static Vector3 spawnPoint;

	[NonSerialized]
	public static int spawnVida;

	[NonSerialized]
	public static float spawnCercano;

	[NonSerialized]
	public static float spawnIntermedio;

	[NonSerialized]
	public static float spawnLejano;

	[NonSerialized]
	public static int spawnScore;

	[NonSerialized]
	public static int spawnGunAmmo;

	[NonSerialized]
	public static int spawnMachineGunAmmo;

	[NonSerialized]
	public static int spawnRocketAmmo;

	[NonSerialized]
	public static int spawnNapalmAmmo;

	private bool triggeredEnter;
	private GameObject camara;
	private bool triggered;
	private GameObject personaje;

	public virtual void Awake()
	{
		camara = GameObject.Find("Main Camera");
		personaje = GameObject.Find("Personaje");
	}

	public virtual void Start()
	{
		triggeredEnter = false;
		spawnScore = 0;
		spawnCercano = 0;
		spawnIntermedio = 0;
		spawnLejano = 0;
		spawnVida = 100;
		triggered = false;
		spawnPoint = camara.transform.position;
		spawnGunAmmo = WeaponSwitch.gunAmmo;
		spawnMachineGunAmmo = WeaponSwitch.machineGunAmmo;
		spawnRocketAmmo = WeaponSwitch.rocketAmmo;
		spawnNapalmAmmo = WeaponSwitch.napalmAmmo;
	}

	public virtual void OnTriggerEnter2D(Collider2D other)
	{
		// Only a collider whose object is named "Personaje" counts, and triggeredEnter limits each
		// checkpoint to one capture.
		if ((other.name == "Personaje")
			&& !triggeredEnter) {
		
			triggeredEnter = true;
			ReproducirSonido.sonido(sonidoCheckpoint, transform.position);
			Instantiate(textoCheck);
			triggered = true;
			spawnScore = Score.score;
			spawnPoint = other.transform.position;
			spawnVida = Itinerario.vida;
			// These lookups need objects named "FondoCercano", "FondoLejano" and "FondoIntermedio"
			// to exist in the scene.
			spawnCercano = GameObject.Find("FondoCercano").transform.position.x;
			spawnLejano = GameObject.Find("FondoLejano").transform.position.x;
			spawnIntermedio = GameObject.Find("FondoIntermedio").transform.position.x;
			spawnGunAmmo = WeaponSwitch.gunAmmo;
			spawnMachineGunAmmo = WeaponSwitch.machineGunAmmo;
			spawnRocketAmmo = WeaponSwitch.rocketAmmo;
			spawnNapalmAmmo = WeaponSwitch.napalmAmmo;
		}
	}

	public virtual void Main()
	{
	}
}

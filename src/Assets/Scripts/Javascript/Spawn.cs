/*
 * Spawns random enemies ahead of the character once the static crear flag turns true. Update
 * starts the crearEnemigo chain one time. Each pass of the chain waits a random delay, then
 * creates an enemy scaled by sizeEnemigo, distancia units right of the character at the "Normal"
 * object's height and depth 7. A pass restarts the chain only while Itinerario.vida stays above
 * zero.
 */
using System;
using UnityEngine;
[Serializable]
public class Spawn : MonoBehaviour
{
	[NonSerialized]
	public static bool crear;
	[NonSerialized]
	public static float sizeEnemigo;
	[HideInInspector]
	public GameObject[] enemigos;
	[HideInInspector]
	public float distancia = 45;
	[HideInInspector]
	public float rangoDeRepeticion;
	private GameObject personaje;
	private GameObject normal;
	private int rango;
	private bool autorizado;
	[NonSerialized]
	public static object disparosNecesarios;
	
	public Spawn()
	{
	}
	
	public virtual void Awake()
	{
		personaje = GameObject.Find("PersonajeAnimado");
		normal = GameObject.Find("Normal");
	}
	
	public virtual void Start()
	{
		sizeEnemigo = 1;
		crear = false;
		autorizado = true;
	}
	
	public virtual void Update()
	{
		if (autorizado && crear)
		{
			// Clearing autorizado means Update starts only one chain. Once the chain stops,
			// because crear is false or life has reached zero, Update does not start it again.
			StartCoroutine("crearEnemigo");
			autorizado = false;
		}
	}
	
	public virtual System.Collections.IEnumerator crearEnemigo()
	{
		float rangoDeEspera;
		if (crear && enemigos.Length > 0)
		{
			// The delay is random between 0.2 and 1 + rangoDeRepeticion seconds, for example 0.2
			// to 1.5 when rangoDeRepeticion is 0.5.
			rangoDeEspera = UnityEngine.Random.Range(0.2f, 1 + rangoDeRepeticion);
			yield return new WaitForSeconds(rangoDeEspera);
			if (Itinerario.vida > 0)
			{
				int rango = UnityEngine.Random.Range(0, enemigos.Length);
				var nuevoEnemigo = (GameObject)UnityEngine.Object.Instantiate(enemigos[rango]);
				nuevoEnemigo.transform.localScale = nuevoEnemigo.transform.localScale * sizeEnemigo;
				nuevoEnemigo.transform.position = new Vector3(personaje.transform.position.x + distancia, normal.transform.position.y, 7);
				StartCoroutine("crearEnemigo");
			}
		}
	}
	
	public virtual void Main()
	{
	}
}

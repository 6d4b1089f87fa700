/*
 * Spawns prefabBonus at this object's position in every frame where the shared static contador has
 * reached cantidadConsecutiva, which defaults to 8. Start resets contador to 0 and repeticion to
 * 1.
 */
using System;
using UnityEngine;

[Serializable]
public class Bonus : MonoBehaviour
{
	[NonSerialized]
	public static int contador;

	[NonSerialized]
	public static int repeticion = 1;

	[NonSerialized]
	public static bool coloresClaros;

	public GameObject prefabBonus;
	public int puntajeBonus;
	public int cantidadConsecutiva;
	private GameObject nuevoBonus;

	public Bonus()
	{
		cantidadConsecutiva = 8;
	}

	public virtual void Start()
	{
		contador = 0;
		repeticion = 1;
	}

	public virtual void Update()
	{
		if (contador >= cantidadConsecutiva)
			nuevoBonus = (GameObject)Instantiate(prefabBonus, transform.position, Quaternion.identity);
	}

	public virtual void Main()
	{
	}
}

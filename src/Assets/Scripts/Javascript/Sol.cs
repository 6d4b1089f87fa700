/*
 * Moves the object along its local y axis at 0.1 units per second: downward by default, or upward
 * when subir is set.
 */
using System;
using UnityEngine;
[Serializable]
public class Sol : MonoBehaviour
{
	public bool subir;
	private float velocidad;
	
	public Sol()
	{
	}
	
	public virtual void Start()
	{
		velocidad = -0.1f;
		if (subir)
		{
			velocidad = -velocidad;
		}
	}
	
	public virtual void Update()
	{
		transform.Translate(new Vector3(0, velocidad, 0) * Time.deltaTime);
	}
	
	public virtual void Main()
	{
	}
}

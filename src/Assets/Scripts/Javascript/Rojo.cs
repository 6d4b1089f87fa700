/*
 * Counts the objects tagged "rojo" on Start. With any count other than one, this object destroys
 * itself. Otherwise it parents itself 10 units ahead of the main camera and plays its animation.
 */
using System;
using UnityEngine;
[Serializable]
public class Rojo : MonoBehaviour
{
	private Camera camara;
	
	public Rojo()
	{
	}
	
	public virtual void Start()
	{
		var rojos = GameObject.FindGameObjectsWithTag("rojo");
		if (rojos.Length != 1)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
		else
		{
			camara = GameObject.Find("Main Camera").camera;
			transform.parent = camara.transform;
			transform.localPosition = new Vector3(0, 0, 10);
			animation.Play();
		}
	}
	
	public virtual void autoDestruccion()
	{
		UnityEngine.Object.Destroy(gameObject);
	}
	
	public virtual void Main()
	{
	}
}

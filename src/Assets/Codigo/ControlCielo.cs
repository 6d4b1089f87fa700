/*
 * Fades the main camera's background from colorInicio to colorFinal by 0.0002 per fixed step.
 * Color.Lerp clamps its input, so after 5000 steps the colour stays at colorFinal.
 */
using System;
using UnityEngine;

[Serializable]
public class ControlCielo : MonoBehaviour
{
	[HideInInspector]
	public Color colorInicio;

	[HideInInspector]
	public Color colorFinal;

	private GameObject camara;
	private float progreso;

	public virtual void Start()
	{
		progreso = 0;
		camara = GameObject.Find("Main Camera");
		camara.camera.backgroundColor = colorInicio;
	}

	public virtual void FixedUpdate()
	{
		progreso += 0.0002f;
		camara.camera.backgroundColor = Color.Lerp(colorInicio, colorFinal, progreso);
	}

	public virtual void Main()
	{
	}
}

/*
 * Button that dims to half opacity while pressed and, on release, restores full opacity and loads
 * the "Niveles" scene.
 */
using System;
using UnityEngine;

[Serializable]
public class Menu : MonoBehaviour
{
	public virtual void OnMouseDown()
	{
		var color = renderer.material.color;
		color.a = 0.5f;
		renderer.material.color = color;
	}

	public virtual void OnMouseUp()
	{
		var color = renderer.material.color;
		color.a = 1;
		renderer.material.color = color;
		Application.LoadLevel("Niveles");
	}

	public virtual void Main()
	{
	}
}

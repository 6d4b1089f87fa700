/*
 * Button that dims to half opacity while pressed and, on release, restores full opacity and loads
 * the level index read from "ultimo_nivel" at startup.
 */
using System;
using UnityEngine;

[Serializable]
public class Again : MonoBehaviour
{
	private int ultimoNivel;

	public virtual void Start()
	{
		ultimoNivel = PlayerPrefs.GetInt("ultimo_nivel");
	}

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
		Application.LoadLevel(ultimoNivel);
	}

	public virtual void Main()
	{
	}
}

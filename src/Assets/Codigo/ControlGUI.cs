using System;
using UnityEngine;

[Serializable]
public class ControlGUI
{
	private GameObject gui;
	private GameObject progreso;

	public ControlGUI()
	{
		gui = GameObject.Find("GUI");
	}

	public virtual void ocultar()
	{
		int y = 0;
		Vector3 position = gui.transform.position;
		position.y = y;
		gui.transform.position = position;
	}

	public virtual void mostrar()
	{
		float y = 2.0689E+1f;
		Vector3 position = gui.transform.position;
		position.y = y;
		gui.transform.position = position;
	}
}

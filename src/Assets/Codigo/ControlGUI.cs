/*
 * Finds the "GUI" object on construction, so that object must exist then. ocultar sets its world y
 * to 0 and mostrar sets it to 20.689, keeping x and z.
 */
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
		Vector3 position = gui.transform.position;
		position.y = 0;
		gui.transform.position = position;
	}

	public virtual void mostrar()
	{
		Vector3 position = gui.transform.position;
		position.y = 20.689f;
		gui.transform.position = position;
	}
}

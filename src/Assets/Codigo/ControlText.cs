/*
 * Scales this GUIText's font to the screen width against an 800 px reference, and can apply
 * Itinerario.colorLetras.
 */
using System;
using UnityEngine;

[Serializable]
public class ControlText : MonoBehaviour
{
	public bool cambiarColorLetras;

	public virtual void Start()
	{
		resizeText();
	}

	public virtual void resizeText()
	{
		int fontSize = guiText.fontSize;
		// For example, size 20 on a 1200 px screen becomes 30; the integer division truncates any
		// fraction.
		guiText.fontSize = Screen.width * fontSize / 800;

		if (cambiarColorLetras)
			guiText.color = Itinerario.colorLetras;
	}

	public virtual void Main()
	{
	}
}

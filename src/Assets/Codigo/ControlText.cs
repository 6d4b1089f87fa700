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
		int num = Screen.width * fontSize / 800;
		guiText.fontSize = (int)Mathf.Round(num);

		if (cambiarColorLetras)
			guiText.color = Itinerario.colorLetras;
	}

	public virtual void Main()
	{
	}
}

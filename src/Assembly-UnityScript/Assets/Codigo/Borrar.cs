/*
 * Displays the stored "current" PlayerPrefs integer in this object's GUIText once it starts.
 */
using System;
using UnityEngine;

[Serializable]
public class Borrar : MonoBehaviour
{
	public virtual void Start()
	{
		string text = PlayerPrefs.GetInt("current").ToString();
		guiText.text = text;
	}

	public virtual void Main()
	{
	}
}

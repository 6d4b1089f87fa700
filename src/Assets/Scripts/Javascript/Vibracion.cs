/*
 * Vibrates the handheld device only when the saved "vibracion" preference equals 1.
 */
using System;
using UnityEngine;
[Serializable]
public class Vibracion : MonoBehaviour
{
	public Vibracion()
	{
	}
	
	public static void vibrar()
	{
		if (PlayerPrefs.GetInt("vibracion") == 1)
		{
			Handheld.Vibrate();
		}
	}
	
	public virtual void Main()
	{
	}
}

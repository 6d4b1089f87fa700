/*
 * Plays a one-shot clip at a world position, but only when the saved "sonidos" preference equals
 * 1.
 */
using System;
using UnityEngine;
[Serializable]
public class ReproducirSonido : MonoBehaviour
{
	public ReproducirSonido()
	{
	}
	
	public static void sonido(AudioClip sonido, Vector3 posicion)
	{
		if (PlayerPrefs.GetInt("sonidos") == 1)
		{
			AudioSource.PlayClipAtPoint(sonido, posicion);
		}
	}
	
	public virtual void Main()
	{
	}
}

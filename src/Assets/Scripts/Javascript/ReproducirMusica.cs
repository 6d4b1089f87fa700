/*
 * Keeps this object's AudioSource in step with the static reproducirMusica flag. Start plays when
 * the saved "musica" preference is 1. Update starts or stops playback whenever the flag and the
 * source disagree, which also restarts a finished clip, and saves the choice each time.
 */
using System;
using UnityEngine;
[Serializable]
public class ReproducirMusica : MonoBehaviour
{
	[NonSerialized]
	public static bool reproducirMusica;
	
	public ReproducirMusica()
	{
	}
	
	public virtual void Start()
	{
		reproducirMusica = false;
		if (PlayerPrefs.GetInt("musica") == 1)
		{
			audio.Play();
			reproducirMusica = true;
		}
	}
	
	public virtual void Update()
	{
		if (reproducirMusica)
		{
			if (!audio.isPlaying)
			{
				reproducir();
			}
		}
		else
		{
			if (audio.isPlaying)
			{
				apagar();
			}
		}
	}
	
	public virtual void reproducir()
	{
		PlayerPrefs.SetInt("musica", 1);
		audio.Play();
		reproducirMusica = true;
	}
	
	public virtual void apagar()
	{
		PlayerPrefs.SetInt("musica", 0);
		audio.Stop();
		reproducirMusica = false;
	}
	
	public virtual void Main()
	{
	}
}

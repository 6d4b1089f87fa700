/*
 * Plays this object's animation ten seconds after startup and offers helpers that play a given
 * clip on this object or play the main camera's own audio.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Borrar2 : MonoBehaviour
{
	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(10);
		animation.Play();
	}

	public virtual void Update()
	{
	}

	public virtual void sonido(AudioClip clip)
	{
		audio.clip = clip;
		audio.Play();
	}

	public virtual void sonidoBackground()
	{
		GameObject.Find("Main Camera").audio.Play();
	}

	public virtual void Main()
	{
	}
}

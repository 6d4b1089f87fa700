/*
 * Logs the loaded scene's name as a screen view when a GoogleAnalytics instance exists.
 */
using System;
using UnityEngine;

[Serializable]
public class Analytics : MonoBehaviour
{
	public virtual void Start()
	{
		if (GoogleAnalytics.instance)
			GoogleAnalytics.instance.LogScreen(Application.loadedLevelName);
	}

	public virtual void Main()
	{
	}
}

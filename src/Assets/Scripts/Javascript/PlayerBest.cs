/*
 * Adds the saved scores of levels 1 to 20 and shows the sum in this object's TextMesh. When the
 * sum is zero, including when no key is saved, it switches the "playerBest" sprite to the
 * transparent one instead.
 */
using System;
using UnityEngine;
[Serializable]
public class PlayerBest : MonoBehaviour
{
	public Sprite fondo;
	public Sprite fondoTransparente;
	
	public PlayerBest()
	{
	}
	
	public virtual void Start()
	{
		determinarCartel();
	}
	
	public virtual void determinarCartel()
	{
		int suma = 0;
		for (int i = 1; i <= 20; i++)
		{
			suma += PlayerPrefs.GetInt("puntaje_nivel_" + i);
		}
		if (suma == 0)
		{
			((SpriteRenderer)GameObject.Find("playerBest").GetComponent(typeof(SpriteRenderer))).sprite = fondoTransparente;
			return;
		}
		((TextMesh)GetComponent(typeof(TextMesh))).text = suma.ToString();
	}
	
	public virtual void Main()
	{
	}
}

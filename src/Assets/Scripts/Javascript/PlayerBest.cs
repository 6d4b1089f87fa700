using Boo.Lang.Runtime;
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
		int num = 0;
		for (int i = 1; i <= 20; i++)
		{
			num += PlayerPrefs.GetInt(RuntimeServices.op_Addition("puntaje_nivel_", i));
		}
		if (num == 0)
		{
			((SpriteRenderer)GameObject.Find("playerBest").GetComponent(typeof(SpriteRenderer))).sprite = fondoTransparente;
			return;
		}
		((TextMesh)GetComponent(typeof(TextMesh))).text = num.ToString();
	}
	
	public virtual void Main()
	{
	}
}

/*
 * Kills the tutorial zombie once: it stops, its "Partes" child is split apart, and it is destroyed
 * two seconds later.
 */
using System;
using UnityEngine;
public partial class ZombieTutorial
{
	public virtual void explotarZombie()
	{
		if (!vivo)
		{
			return;
		}
		vivo = false;
		velocidad = 0;
		Enemigo.separarPartes(transform.FindChild("Partes"), 1500, 1500, 500, 3);
		UnityEngine.Object.Destroy(gameObject, 2);
	}
}

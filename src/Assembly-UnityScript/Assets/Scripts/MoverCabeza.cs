/*
 * Sets this object's animation to loop forever once the object starts.
 */
using System;
using UnityEngine;

[Serializable]
public class MoverCabeza : MonoBehaviour
{
	public virtual void Start()
	{
		animation.wrapMode = WrapMode.Loop;
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}

using Boo.Lang.Runtime;
using System;
using UnityEngine;




[Serializable]
public class Score : MonoBehaviour
{
	[NonSerialized]
	public static int score=0;
	private int tmp;

	public virtual void  Start ()
	{
		score = 0;
		tmp = score;

	}
	
	public virtual void  Update ()
	{
		if (score != tmp) {
			this.gameObject.guiText.text = "SCORE : " + score;
			tmp = score;
		}


	}
	
}

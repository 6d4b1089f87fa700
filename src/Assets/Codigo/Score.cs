/*
 * Holds the score in a static field that is reset to 0 on Start, and shows it as "SCORE : N" only
 * when it changes.
 */
using System;
using UnityEngine;




[Serializable]
public class Score : MonoBehaviour
{
	[NonSerialized]
	public static int score=0;
	private int scoreMostrado;

	public virtual void  Start ()
	{
		score = 0;
		scoreMostrado = score;

	}
	
	public virtual void  Update ()
	{
		if (score != scoreMostrado) {
			this.gameObject.guiText.text = "SCORE : " + score;
			scoreMostrado = score;
		}


	}
	
}

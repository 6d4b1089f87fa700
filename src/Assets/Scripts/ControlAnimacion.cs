/*
 * Plays this object's "presentacion" animation forward on start; animacionReverse runs the same
 * clip backward from its last frame to its first.
 */
using UnityEngine;

[System.Serializable]
public class ControlAnimacion : MonoBehaviour
{
		
		void Start ()
		{
				animacion ();
		}
		
		public void animacion ()
		{
				animation ["presentacion"].speed = 1;
				animation ["presentacion"].normalizedTime = 0;
				animation.Play ("presentacion");
		}
		
		public void animacionReverse ()
		{
				animation ["presentacion"].speed = -1;
				animation ["presentacion"].normalizedTime = 1;
				animation.Play ("presentacion");
		}
		
}//fin clase

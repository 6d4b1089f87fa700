/*
 * Holds inspector-set data for one magic: its name, title text and title sound.
 */
using UnityEngine;

[System.Serializable]
public class OpcionesMagia : MonoBehaviour
{
		public string nombreMagia;
		public string tituloMagia;
		public AudioClip sonidoTitulo;
}//fin clase

/*
 * Sound handlers for a magic's presentation play at pitch 0.7, and only when the "sonidos"
 * preference is 1. The other calls are forwarded to the parent object by SendMessage.
 */
using UnityEngine;

[System.Serializable]
public class PresentacionMagia:MonoBehaviour
{
		public void  sonidoMagicTime ()
		{
				audio.pitch=0.7f;
				if (PlayerPrefs.GetInt ("sonidos") == 1)
						audio.Play ();
		}//fin funcion
	
		public void sonidoTituloMagia ()
		{
				audio.pitch=0.7f;
				// The clip is fetched from the parent's Magia component on each call.
				audio.clip=((Magia)transform.parent.gameObject.GetComponent(typeof(Magia))).sonidoTitulo;
				if (PlayerPrefs.GetInt ("sonidos") == 1)
						audio.Play ();
		}//fin funcion
		
		public void sendDestruir ()
		{
				transform.parent.gameObject.SendMessage ("destruir");
				// Restores normal time scale after the parent has been asked to destroy itself.
				Time.timeScale=1;
		}

		public void  efectoSignoInterrogacion ()
		{
				transform.parent.gameObject.SendMessage ("animarSigno");//activo efecto
		}//fin funcion
		
}//fin clase

/*
 * Each frame picks one of seven textures for the "Vida" GUI texture from Itinerario.vida, from
 * textura6 at exactly 100 down to textura0 below 15.
 */
using System;
using UnityEngine;

[Serializable]
public class GraficosVida : MonoBehaviour
{
	public Texture textura0;
	public Texture textura1;
	public Texture textura2;
	public Texture textura3;
	public Texture textura4;
	public Texture textura5;
	public Texture textura6;
	
	private GUITexture graficosVida;

	public virtual void  Start ()
	{
		graficosVida = GameObject.Find ("Vida").guiTexture;
	}

	public virtual void  Update ()
	{
		if (Itinerario.vida == 100)
			graficosVida.texture = textura6;
		// The bands include their lower bound, so 70 gives textura4 and 69 gives textura3. Values
		// above 100 match no band and leave the texture unchanged.
		if (Itinerario.vida < 100 && Itinerario.vida >= 85)
			graficosVida.texture = textura5;
		else if (Itinerario.vida < 85 && Itinerario.vida >= 70)
			graficosVida.texture = textura4;
		else if (Itinerario.vida < 70 && Itinerario.vida >= 55)
			graficosVida.texture = textura3;
		else if (Itinerario.vida < 55 && Itinerario.vida >= 30)
			graficosVida.texture = textura2;
		else if (Itinerario.vida < 30 && Itinerario.vida >= 15)
			graficosVida.texture = textura1;
		else if (Itinerario.vida < 15)
			graficosVida.texture = textura0;
	}
}

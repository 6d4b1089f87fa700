/*
 * Fades a GUIText in to full opacity, holds it for duracion seconds, fades it out and then
 * destroys its GameObject; nothing runs while the GUIText is disabled.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EfectoAlerta : MonoBehaviour
{

	public float duracion;
	
	private float inicio;
	private float afinal;
	private float smooth;
	private bool  reverse;		
	private bool autorizado;
	private bool corrutineado;
	
	public virtual void  Start (){	
		reverse = false;
		inicio = 0;
		afinal = 1;
		smooth = 0.001f;
	}
	  
	public virtual void  Update (){
		
		if(guiText.enabled)	
		{			
			if(!reverse)
			{
				if(guiText.color.a == 1)
				{
					if(autorizado && corrutineado)
					{
						reverse = true;
						smooth = 0.001f;
						inicio = 1;
						afinal = 0;
					}else
					{
						if(!autorizado && !corrutineado)
						{
							StartCoroutine("tiempoEspera");												
						}
					}					
				}else
				{
					// Lerp runs from the fixed inicio with a t that doubles each frame and clamps
					// at 1, so alpha lands exactly on 1 or 0 for the equality checks. At 60 fps
					// this happens on about the 17th frame (0.001·2^16/60 ≈ 1.09).
					float currentX = Mathf.Lerp(inicio, afinal, smooth*Time.deltaTime);
								
					Color color;
					color = guiText.color;
					color.a = currentX;
					guiText.color = color;
							
					smooth += smooth;						
				}
				
			}else
			{
				if(guiText.color.a == 0)
				{
					Destroy (this.gameObject);
				}else
				{								
					float currentX = Mathf.Lerp(inicio, afinal, smooth*Time.deltaTime);
					
					Color color;
					color = guiText.color;
					color.a = currentX;
					guiText.color = color;
						
					smooth += smooth;											
				}
			}
		}		
	}
	
	public virtual IEnumerator  tiempoEspera (){
		corrutineado = true;
		yield return new WaitForSeconds(duracion);
		autorizado = true;
	}
}

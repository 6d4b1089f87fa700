using System;
using UnityEngine;


[Serializable]
public class ContadorBalas : MonoBehaviour
{

	public GameObject prefabLowAmmo;
	//Llama a una animacion cuando tienes 3 balas (se instancia)
	
	[NonSerialized]
	public static bool instanciado;
	private string text;

	//Funcion de uso inmediato (lo primero que ocurre en la ejecucion del script)
	public virtual void  Start ()
	{
		instanciado = false;
		text = WeaponSwitch.gunAmmo.ToString ();
	}

	//Funcion Constante
	public virtual void  Update ()
	{
		
		// The prefab spawns once per drop to 3. The flag is cleared at 2 or above 3, so a later
		// drop to 3 spawns it again.
		if (WeaponSwitch.gunAmmo == 3) {//cuando es 3 la instancio
			if (!instanciado) {
				lowAmmo ();
				instanciado = true;
			}
			guiText.color = Color.red;
		}
		if (WeaponSwitch.gunAmmo == 2)//ya pasó el critico
			instanciado = false;

		// The text is rewritten only when the count changes.
		if (text != WeaponSwitch.gunAmmo.ToString ()) {
			guiText.text = WeaponSwitch.gunAmmo.ToString ();
			text = WeaponSwitch.gunAmmo.ToString ();
		}
		
		if (WeaponSwitch.gunAmmo > 3) {
			guiText.color = Color.white;
			instanciado = false;
		}
	}

	public virtual void  lowAmmo ()
	{
		GameObject copy = (GameObject)Instantiate (prefabLowAmmo, this.transform.position, Quaternion.identity);
	}
}

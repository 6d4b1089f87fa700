/*
 * Reveals each "Item" object's "Objeto" child once this object has passed it horizontally, and
 * hides the child while the item is still ahead. The check runs every frame in which the camera
 * moves. Awake builds objetos and hijos as parallel arrays with matching indices.
 */
using System;
using UnityEngine;
using Array = UnityScript.Lang.Array;

[Serializable]
public class Constructor : MonoBehaviour
{
	private GameObject camara;
	private ControladorCamara controladorCamara;
	public Array objetos;
	public Array hijos;

	public virtual void Awake()
	{
		camara = GameObject.Find("Main Camera");
		controladorCamara = (ControladorCamara)camara.GetComponent(typeof(ControladorCamara));
		reconocerObjetos();
	}

	public virtual void Update()
	{
		if (controladorCamara.moverse) {
			int indice = 0;

			foreach (GameObject objeto in objetos) {
				if (objeto != null) {
					bool adelante = transform.position.x - objeto.transform.position.x < 0;
					GameObject hijo = (GameObject)hijos[indice];

					if (adelante) {
						if (hijo.activeSelf)
							hijo.SetActive(false);
					} else if (!hijo.activeSelf)
						hijo.SetActive(true);
				}

				// The index advances even for destroyed items, so it stays aligned with hijos.
				indice++;
			}
		}
	}

	public virtual void reconocerObjetos()
	{
		objetos = (Array)GameObject.FindGameObjectsWithTag("Item");

		// When no items are found, hijos stays unassigned.
		if (objetos.length != 0) {
			int indice = 0;
			hijos = new Array(objetos.length - 1);

			foreach (GameObject objeto in objetos) {
				hijos[indice] = objeto.transform.FindChild("Objeto").gameObject;
				indice++;
			}
		}
	}

	public virtual void Main()
	{
	}
}

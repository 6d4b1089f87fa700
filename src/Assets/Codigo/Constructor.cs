using Boo.Lang.Runtime;
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;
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
			int num = 0;
			IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(objetos);

			while (enumerator.MoveNext()) {
				GameObject gameObject = (GameObject)RuntimeServices.Coerce(enumerator.Current, typeof(GameObject));

				if (gameObject != null) {
					bool flag = transform.position.x - gameObject.transform.position.x < 0;
					UnityRuntimeServices.Update(enumerator, gameObject);
					GameObject gameObject2 = null;
					gameObject2 = (GameObject)RuntimeServices.Coerce(hijos[num], typeof(GameObject));

					if (flag) {
						if (gameObject2.activeSelf)
							gameObject2.SetActive(false);
					} else if (!gameObject2.activeSelf)
						gameObject2.SetActive(true);
				}

				num++;
			}
		}
	}

	public virtual void reconocerObjetos()
	{
		objetos = (Array)(System.Array)GameObject.FindGameObjectsWithTag("Item");

		if (objetos.length != 0) {
			int num = 0;
			hijos = new Array(objetos.length - 1);
			IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(objetos);

			while (enumerator.MoveNext()) {
				GameObject gameObject = (GameObject)RuntimeServices.Coerce(enumerator.Current, typeof(GameObject));
				hijos[num] = gameObject.transform.FindChild("Objeto").gameObject;
				UnityRuntimeServices.Update(enumerator, gameObject);
				num++;
			}
		}
	}

	public virtual void Main()
	{
	}
}

using System.Collections;
using UnityEngine;

[System.Serializable]
public class ControladorFinal : MonoBehaviour
{
  public GameObject[] escenas;
  public GameObject popup;
  private GameObject textoFinal;

  public ControladorFinal()
  {
  }

  public virtual void Awake()
  {
    this.textoFinal = GameObject.Find("Texto");
  }

  public virtual void cambiarEscena(int escena)
  {
    if (escena == 10)
    {
      Application.LoadLevel("Presentacion");
    }
    else
    {
      this.resetearLayer();
      this.escenas[escena].renderer.sortingLayerName = "popup";
    }
  }

  public virtual void resetearLayer()
  {
    GameObject[] gameObjectsWithTag = GameObject.FindGameObjectsWithTag("EscenasFinal");
    int index = 0;
    GameObject[] gameObjectArray = gameObjectsWithTag;
    int length = gameObjectArray.Length;
    while (index < length)
    {
      GameObject escena = gameObjectArray[index];
      ++index;
      escena.renderer.sortingLayerName = "Objetos";
    }
  }

  public virtual void cambiarTexto(string texto)
  {
    this.textoFinal.guiText.text = texto;
  }

  public virtual IEnumerator mostrarPopup()
  {
    yield return (object) new WaitForSeconds((float) 3);
    GameObject gameObject = (GameObject) Object.Instantiate((Object) this.popup, ((Component) this).transform.position, ((Component) this).transform.rotation);
    gameObject.transform.parent = GameObject.Find("Main Camera").transform;
    Vector3 posicion = gameObject.transform.localPosition;
    posicion.z = 5f;
    gameObject.transform.localPosition = posicion;
  }

  public virtual void Main()
  {
  }
}

/*
 * Switches between the final scenes by sorting layer, updates the on-screen text, and shows a
 * popup after a delay.
 */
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
    textoFinal = GameObject.Find("Texto");
  }

  public virtual void cambiarEscena(int escena)
  {
    // Index 10 loads the Presentacion scene; any other value must be a valid index into escenas.
    if (escena == 10)
    {
      Application.LoadLevel("Presentacion");
    }
    else
    {
      // Every EscenasFinal object goes back to the Objetos layer first, so only the chosen scene
      // sits on the popup layer.
      resetearLayer();
      escenas[escena].renderer.sortingLayerName = "popup";
    }
  }

  public virtual void resetearLayer()
  {
    foreach (GameObject escena in GameObject.FindGameObjectsWithTag("EscenasFinal"))
    {
      escena.renderer.sortingLayerName = "Objetos";
    }
  }

  public virtual void cambiarTexto(string texto)
  {
    textoFinal.guiText.text = texto;
  }

  public virtual IEnumerator mostrarPopup()
  {
    // After three seconds the popup is parented to the main camera at local z 5.
    yield return new WaitForSeconds(3);
    GameObject nuevoPopup = (GameObject) Instantiate(popup, transform.position, transform.rotation);
    nuevoPopup.transform.parent = GameObject.Find("Main Camera").transform;
    Vector3 posicion = nuevoPopup.transform.localPosition;
    posicion.z = 5f;
    nuevoPopup.transform.localPosition = posicion;
  }

  public virtual void Main()
  {
  }
}

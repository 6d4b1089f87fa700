/*
 * Kills the character when this renderer, two levels below it, leaves the camera view while the
 * character is parented to the camera and the level is not finished.
 */
using UnityEngine;

[System.Serializable]
public class FueraDePantalla : MonoBehaviour
{
  private GameObject personaje;
  private GameObject camara;

  public FueraDePantalla()
  {
  }

  public virtual void Awake()
  {
    personaje = transform.parent.parent.gameObject;
    camara = GameObject.Find("Main Camera");
  }

  public virtual void OnBecameInvisible()
  {
    if (personaje == null || camara == null)
      return;
    bool enCamara = personaje.transform.parent == camara.transform;
    if (Itinerario.nivelTerminado)
      return;
    if (enCamara && personaje != null)
    {
      // The loss reason is sent before die.
      personaje.SendMessage("setearMotivoPerder", "you got out of the screen");
      personaje.SendMessage("die");
    }
  }

  public virtual void Main()
  {
  }
}

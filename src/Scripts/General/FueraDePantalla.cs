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
    this.personaje = ((Component) ((Component) this).transform.parent.parent).gameObject;
    this.camara = GameObject.Find("Main Camera");
  }

  public virtual void OnBecameInvisible()
  {
    if (!((Object) this.personaje != (Object) null) || !((Object) this.camara != (Object) null))
      return;
    int num = (Object) this.personaje.transform.parent == (Object) this.camara.transform ? 1 : 0;
    if (Itinerario.nivelTerminado)
      return;
    if (num != 0 && (Object) this.personaje != (Object) null)
    {
      this.personaje.SendMessage("setearMotivoPerder", (object) "you got out of the screen");
      this.personaje.SendMessage("die");
    }
  }

  public virtual void Main()
  {
  }
}

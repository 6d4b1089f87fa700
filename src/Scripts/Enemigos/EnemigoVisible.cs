using System.Collections;
using UnityEngine;

[System.Serializable]
public class EnemigoVisible : MonoBehaviour
{
  private GameObject enemigo;
  private bool visible;

  public virtual void Start()
  {
    this.enemigo = ((Component) ((Component) this).transform.parent).gameObject;
    this.visible = false;
    this.StartCoroutine("setVisible");
  }

  public virtual IEnumerator setVisible()
  {
    yield return (object) new WaitForSeconds((float) 5);
    this.visible = true;
  }

  public virtual void OnBecameInvisible()
  {
    if (!((Object) this.enemigo != (Object) null) || !this.visible)
      return;
    Object.Destroy((Object) this.enemigo);
  }

  public virtual void Main()
  {
  }
}

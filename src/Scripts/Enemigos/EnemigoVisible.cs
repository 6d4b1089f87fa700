/*
 * Destroys the parent enemy when it leaves the camera view, but only after a five-second grace
 * period from Start, so freshly spawned enemies outside the view survive.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class EnemigoVisible : MonoBehaviour
{
  private GameObject enemigo;
  private bool visible;

  public virtual void Start()
  {
    enemigo = transform.parent.gameObject;
    visible = false;
    StartCoroutine("setVisible");
  }

  public virtual IEnumerator setVisible()
  {
    yield return new WaitForSeconds(5);
    visible = true;
  }

  public virtual void OnBecameInvisible()
  {
    if (enemigo == null || !visible)
      return;
    Destroy(enemigo);
  }

  public virtual void Main()
  {
  }
}

/*
 * Keeps the child particle fires on the background3 sorting layer and runs them only while this
 * object is visible, playing them when it enters the camera view and stopping them when it leaves.
 */
using UnityEngine;

[System.Serializable]
public class FuegoBackground : MonoBehaviour
{
  private Component[] fuegos;

  public FuegoBackground()
  {
  }

  public virtual void Awake()
  {
    // The list includes this object's own transform, which the name checks skip.
    fuegos = transform.GetComponentsInChildren(typeof (Transform));
  }

  public virtual void Start()
  {
    foreach (Transform fuego in fuegos)
    {
      if (fuego.name != name)
        fuego.renderer.sortingLayerName = "background3";
    }
  }

  public virtual void OnBecameVisible()
  {
    foreach (Transform fuego in fuegos)
    {
      if (fuego.name != name)
        ((ParticleSystem) fuego.gameObject.GetComponent(typeof (ParticleSystem))).Play();
    }
  }

  public virtual void OnBecameInvisible()
  {
    foreach (Transform fuego in fuegos)
    {
      if (fuego.name != name)
        ((ParticleSystem) fuego.gameObject.GetComponent(typeof (ParticleSystem))).Stop();
    }
  }

  public virtual void Main()
  {
  }
}

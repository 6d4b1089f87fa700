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
    this.fuegos = ((Component) ((Component) this).transform).GetComponentsInChildren(typeof (Transform));
  }

  public virtual void Start()
  {
    Component[] fuegos = this.fuegos;
    int index = 0;
    Component[] componentArray = fuegos;
    int length = componentArray.Length;
    while (index < length)
    {
      Transform fuego = (Transform) (object) componentArray[index];
      ++index;
      if (((Object) fuego).name != ((Object) this).name)
        ((Component) fuego).renderer.sortingLayerName = "background3";
    }
  }

  public virtual void OnBecameVisible()
  {
    Component[] fuegos = this.fuegos;
    int index = 0;
    Component[] componentArray = fuegos;
    int length = componentArray.Length;
    while (index < length)
    {
      Transform fuego = (Transform) (object) componentArray[index];
      ++index;
      if (((Object) fuego).name != ((Object) this).name)
        ((ParticleSystem) (object) ((Component) fuego).gameObject.GetComponent(typeof (ParticleSystem))).Play();
    }
  }

  public virtual void OnBecameInvisible()
  {
    Component[] fuegos = this.fuegos;
    int index = 0;
    Component[] componentArray = fuegos;
    int length = componentArray.Length;
    while (index < length)
    {
      Transform fuego = (Transform) (object) componentArray[index];
      ++index;
      if (((Object) fuego).name != ((Object) this).name)
        ((ParticleSystem) (object) ((Component) fuego).gameObject.GetComponent(typeof (ParticleSystem))).Stop();
    }
  }

  public virtual void Main()
  {
  }
}

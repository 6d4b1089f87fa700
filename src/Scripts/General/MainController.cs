/*
 * Sets up a level: it tags the ObjetosPantalla object on wake, then at start initializes
 * StartAppHandler and turns off 2D physics contacts between the listed layer pairs.
 */
using UnityEngine;

[System.Serializable]
public class MainController : MonoBehaviour
{
  public MainController()
  {
  }

  public virtual void Awake()
  {
    GameObject.Find("ObjetosPantalla").tag = "ObjetosPantalla";
  }

  public virtual void Start()
  {
    StartAppHandler.inicializar();
    // IgnoreLayerCollision changes a global physics setting.
    Physics2D.IgnoreLayerCollision(12, 13);
    Physics2D.IgnoreLayerCollision(10, 10);
    Physics2D.IgnoreLayerCollision(14, 14);
    Physics2D.IgnoreLayerCollision(8, 12);
    Physics2D.IgnoreLayerCollision(11, 13);
    Physics2D.IgnoreLayerCollision(11, 12);
    Physics2D.IgnoreLayerCollision(12, 12);
    Physics2D.IgnoreLayerCollision(13, 14);
  }

  public virtual void Main()
  {
  }
}

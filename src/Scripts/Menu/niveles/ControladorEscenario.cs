using UnityEngine;

[System.Serializable]
public class ControladorEscenario : MonoBehaviour
{
  public Sprite imgDesbloqueada;
  private int limiteDesbloqueo;
  private Component[] circulos;
  private UnityScript.Lang.Array numeros;

  public ControladorEscenario()
  {
  }

  public virtual void Start()
  {
    this.numeros = new UnityScript.Lang.Array();
    this.determinarLimites();
    this.desbloquearEscenario();
  }

  public virtual void determinarLimites()
  {
    this.circulos = ((Component) this).GetComponentsInChildren(typeof (Transform));
    Component[] circulos = this.circulos;
    int index = 0;
    Component[] componentArray = circulos;
    int length = componentArray.Length;
    while (index < length)
    {
      Transform hijo = (Transform) (object) componentArray[index];
      ++index;
      if ("circulo" == ((Object) hijo.gameObject).name)
        this.numeros.Push((object) ((Circulo) (object) hijo.gameObject.GetComponent(typeof (Circulo))).numeroPantalla);
    }
    this.numeros.Sort();
    this.limiteDesbloqueo = Boo.Lang.Runtime.RuntimeServices.UnboxInt32((object) this.numeros[0]);
  }

  public virtual void desbloquearEscenario()
  {
    int num = PlayerPrefs.GetInt("current");
    if (num < this.limiteDesbloqueo && num != 1000)
      return;
    ((SpriteRenderer) (object) ((Component) ((Component) this).transform.FindChild("sprite")).GetComponent(typeof (SpriteRenderer))).sprite = this.imgDesbloqueada;
  }

  public virtual void Main()
  {
  }
}

/*
 * Marks a level group as unlocked once progress reaches its first level. It gathers the
 * numeroPantalla of each child named "circulo" and keeps the smallest. It swaps in the unlocked
 * sprite when "current" is at least that number or equals 1000.
 */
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
    numeros = new UnityScript.Lang.Array();
    determinarLimites();
    desbloquearEscenario();
  }

  public virtual void determinarLimites()
  {
    circulos = GetComponentsInChildren(typeof (Transform));
    foreach (Transform hijo in circulos)
    {
      if ("circulo" == hijo.gameObject.name)
        numeros.Push(((Circulo) hijo.gameObject.GetComponent(typeof (Circulo))).numeroPantalla);
    }
    numeros.Sort();
    // After the ascending sort the first entry is the lowest level, and at least one circulo child
    // is required.
    limiteDesbloqueo = (int) numeros[0];
  }

  public virtual void desbloquearEscenario()
  {
    int current = PlayerPrefs.GetInt("current");
    if (current < limiteDesbloqueo && current != 1000)
      return;
    ((SpriteRenderer) transform.FindChild("sprite").GetComponent(typeof (SpriteRenderer))).sprite = imgDesbloqueada;
  }

  public virtual void Main()
  {
  }
}

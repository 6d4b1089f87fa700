/*
 * cargarJuego loads the Presentacion scene; the class does nothing else.
 */
using UnityEngine;

[System.Serializable]
public class MeldaDor : MonoBehaviour
{
  public MeldaDor()
  {
  }

  public virtual void cargarJuego()
  {
    Application.LoadLevel("Presentacion");
  }

  public virtual void Main()
  {
  }
}

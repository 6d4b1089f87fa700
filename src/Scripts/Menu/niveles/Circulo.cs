/*
 * Sets up one level button on the level map from saved progress. A level with a stored star count
 * shows its stars; the level equal to "current" gets the current-level look and shifts the map
 * toward itself; any other level is inactive. activo records whether the button counts as open.
 */
using UnityEngine;

[System.Serializable]
public class Circulo : MonoBehaviour
{
  public string escenario;
  public int stage;
  public int numeroPantalla;
  public Sprite imgEstrella1;
  public Sprite imgEstrella2;
  public Sprite imgEstrella3;
  public Sprite imgBotonCurrent;
  public Sprite imgBotonInactivo;
  public bool activo;
  private GameObject imgEstrellas;
  private GameObject sprite;

  public Circulo()
  {
  }

  public virtual void Awake()
  {
    imgEstrellas = transform.FindChild("estrellas").gameObject;
    sprite = transform.FindChild("sprite").gameObject;
    activo = false;
    // On a first run progress starts at level 1, so the first button shows as current.
    if (!PlayerPrefs.HasKey("current"))
      PlayerPrefs.SetInt("current", 1);
  }

  public virtual void Start()
  {
    ((CircleCollider2D) GetComponent(typeof (CircleCollider2D))).radius = 4;
    // A stored star count wins over the current check, so a replayed level keeps its stars.
    if (PlayerPrefs.GetInt("nivel_" + numeroPantalla) > 0)
      pantallaPasada();
    else if (PlayerPrefs.GetInt("current") == numeroPantalla)
      pantallaCurrent();
    else
      pantallaInactiva();
  }

  public virtual void pantallaPasada()
  {
    int stars = PlayerPrefs.GetInt("nivel_" + numeroPantalla);
    activo = true;
    switch (stars)
    {
      case 1:
        ((SpriteRenderer) imgEstrellas.GetComponent(typeof (SpriteRenderer))).sprite = imgEstrella1;
        break;
      case 2:
        ((SpriteRenderer) imgEstrellas.GetComponent(typeof (SpriteRenderer))).sprite = imgEstrella2;
        break;
      case 3:
        ((SpriteRenderer) imgEstrellas.GetComponent(typeof (SpriteRenderer))).sprite = imgEstrella3;
        break;
      // Any count other than 2 or 3, such as 4, shows one star.
      default:
        ((SpriteRenderer) imgEstrellas.GetComponent(typeof (SpriteRenderer))).sprite = imgEstrella1;
        break;
    }
  }

  public virtual void pantallaCurrent()
  {
    ((SpriteRenderer) transform.FindChild("sprite").GetComponent(typeof (SpriteRenderer))).sprite = imgBotonCurrent;
    sprite.animation.Play();
    activo = true;
    imgEstrellas.SetActive(false);
    GameObject niveles = GameObject.Find("Niveles");
    // Niveles moves by the gap from its x to this button's x: with Niveles at 0 and the button at
    // 12, Niveles goes to -12, which brings a button that moves with Niveles to x 0.
    float distancia = niveles.transform.position.x - transform.position.x;
    float x = niveles.transform.position.x + distancia;
    Vector3 position = niveles.transform.position;
    position.x = x;
    niveles.transform.position = position;
  }

  public virtual void pantallaInactiva()
  {
    activo = false;
    imgEstrellas.SetActive(false);
    ((SpriteRenderer) transform.FindChild("sprite").GetComponent(typeof (SpriteRenderer))).sprite = imgBotonInactivo;
  }

  public virtual void Main()
  {
  }
}

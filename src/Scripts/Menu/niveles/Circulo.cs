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
    this.imgEstrellas = ((Component) ((Component) this).transform.FindChild("estrellas")).gameObject;
    this.sprite = ((Component) ((Component) this).transform.FindChild("sprite")).gameObject;
    this.activo = false;
    if (!PlayerPrefs.HasKey("current"))
      PlayerPrefs.SetInt("current", 1);
  }

  public virtual void Start()
  {
    ((CircleCollider2D) (object) ((Component) this).GetComponent(typeof (CircleCollider2D))).radius = (float) 4;
    if (PlayerPrefs.GetInt(Boo.Lang.Runtime.RuntimeServices.op_Addition("nivel_", (object) this.numeroPantalla)) > 0)
      this.pantallaPasada();
    else if (PlayerPrefs.GetInt("current") == this.numeroPantalla)
      this.pantallaCurrent();
    else
      this.pantallaInactiva();
  }

  public virtual void pantallaPasada()
  {
    int stars = PlayerPrefs.GetInt(Boo.Lang.Runtime.RuntimeServices.op_Addition("nivel_", (object) this.numeroPantalla));
    this.activo = true;
    switch (stars)
    {
      case 1:
        ((SpriteRenderer) (object) this.imgEstrellas.GetComponent(typeof (SpriteRenderer))).sprite = this.imgEstrella1;
        break;
      case 2:
        ((SpriteRenderer) (object) this.imgEstrellas.GetComponent(typeof (SpriteRenderer))).sprite = this.imgEstrella2;
        break;
      case 3:
        ((SpriteRenderer) (object) this.imgEstrellas.GetComponent(typeof (SpriteRenderer))).sprite = this.imgEstrella3;
        break;
      default:
        ((SpriteRenderer) (object) this.imgEstrellas.GetComponent(typeof (SpriteRenderer))).sprite = this.imgEstrella1;
        break;
    }
  }

  public virtual void pantallaCurrent()
  {
    ((SpriteRenderer) (object) ((Component) ((Component) this).transform.FindChild("sprite")).GetComponent(typeof (SpriteRenderer))).sprite = this.imgBotonCurrent;
    this.sprite.animation.Play();
    this.activo = true;
    this.imgEstrellas.SetActive(false);
    GameObject gameObject = GameObject.Find("Niveles");
    float num = gameObject.transform.position.x - ((Component) this).transform.position.x;
    float x = gameObject.transform.position.x + num;
    Vector3 position = gameObject.transform.position;
    position.x = x;
    gameObject.transform.position = position;
  }

  public virtual void pantallaInactiva()
  {
    this.activo = false;
    this.imgEstrellas.SetActive(false);
    ((SpriteRenderer) (object) ((Component) ((Component) this).transform.FindChild("sprite")).GetComponent(typeof (SpriteRenderer))).sprite = this.imgBotonInactivo;
  }

  public virtual void Main()
  {
  }
}

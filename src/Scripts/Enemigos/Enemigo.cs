using System.Collections;
using UnityEngine;

[System.Serializable]
public partial class Enemigo : MonoBehaviour
{
  public float velocidad;
  public int poderAgresion;
  public int scoreGanado;
  public AudioClip sonidoPerderVidaPersonaje;
  public AudioClip aplastarZombie;
  public bool vivo;
  private bool limitado;
  private bool agresion;
  public int disparosNecesarios;
  private GameObject personajeAnimado;
  private ControladorCamara controladorCamara;
  private Animator anim;
  private GameObject sombra;
  private float sizeOriginal;

  public Enemigo()
  {
    this.poderAgresion = 20;
    this.disparosNecesarios = 1;
  }

  public virtual void Awake()
  {
    this.sizeOriginal = ((Component) this).transform.localScale.x;
    this.sombra = ((Component) ((Component) this).transform.FindChild("Otros").FindChild("sombra")).gameObject;
    this.controladorCamara = (ControladorCamara) GameObject.Find("Main Camera").GetComponent(typeof (ControladorCamara));
    this.personajeAnimado = GameObject.Find("PersonajeAnimado");
  }

  public virtual void Start()
  {
    this.anim = (Animator) ((Component) this).GetComponent(typeof (Animator));
    this.vivo = true;
    this.limitado = true;
    this.agresion = false;
    if ((double) ((Component) this).transform.localScale.x <= (double) this.sizeOriginal)
      this.disparosNecesarios = 1;
    else
      this.disparosNecesarios = 2;
  }

  public virtual void autoDestruccion()
  {
    Object.Destroy((Object) ((Component) this).gameObject);
  }

  public virtual void OnTriggerEnter2D(Collider2D other)
  {
    if (((Object) ((Component) other).gameObject).name == "ground" && !Itinerario.personajeAgredible && (bool) (Object) this.personajeAnimado && MagiaMegaPersonaje.personajeBajando)
    {
      this.explotarEnemigo(500, -200, 500, 3f);
      ReproducirSonido.sonido(this.aplastarZombie, ((Component) this).transform.position);
    }
  }

  public virtual void OnCollisionEnter2D(Collision2D other)
  {
    if (((Object) other.gameObject).name == "Personaje")
    {
      if (!this.agresion && Itinerario.personajeAgredible && this.poderAgresion > 0)
      {
        if (!Camera.main.animation.isPlaying)
          GameObject.Instantiate((Object) ((GameObject) Resources.Load("EfectoSangre", typeof (GameObject))));
        Itinerario.vida -= this.poderAgresion;
        Bonus.contador = 0;
        Bonus.repeticion = 1;
        ReproducirSonido.sonido(this.sonidoPerderVidaPersonaje, ((Component) this).transform.position);
        Vibracion.vibrar();
        this.agresion = true;
      }
      else if (Itinerario.magia == "megaPersonaje")
        this.determinarSistema();
      else if ((bool) (Object) (object) ((Component) this).gameObject.GetComponent(typeof (Zombie)) && ((Zombie) (object) ((Component) this).gameObject.GetComponent(typeof (Zombie))).prendido)
        this.explotarEnemigo(100, -100, 50, 3f);
    }
    else
    {
      if (!("Limite" == other.gameObject.tag) || !this.limitado)
        return;
      this.velocidad = -this.velocidad;
      float num1 = -((Component) this).gameObject.transform.localScale.x;
      Vector3 localScale = ((Component) this).gameObject.transform.localScale;
      localScale.x = num1;
      ((Component) this).gameObject.transform.localScale = localScale;
      this.limitado = false;
      this.StartCoroutine("quitarLimitado");
    }
  }

  public virtual IEnumerator quitarLimitado()
  {
    yield return (object) new WaitForSeconds(1f);
    this.limitado = true;
  }

  public virtual void FixedUpdate()
  {
    if ((Object) this.controladorCamara != (Object) null)
    {
      if (!this.controladorCamara.moverse)
        return;
      ((Component) this).transform.Translate(new Vector3(-this.velocidad, 0.0f, 0.0f) * Time.deltaTime);
    }
    else
      ((Component) this).transform.Translate(new Vector3(-this.velocidad, 0.0f, 0.0f) * Time.deltaTime);
  }

  public virtual void determinarSistema()
  {
    --this.disparosNecesarios;
    if (this.disparosNecesarios > 0)
      return;
    ++Bonus.contador;
    if ("Enemigo" == ((Component) this).gameObject.tag || "MegaZombie" == ((Component) this).gameObject.tag)
    {
      this.explotarEnemigo(1500, 1500, 500, 3f);
    }
    else if ("EnemigoSprite" == ((Component) this).gameObject.tag)
    {
      if (((Object) ((Component) this).gameObject).name == "Parca(Clone)")
        this.matarParca();
      else
        this.matarSprite();
    }
  }

  public virtual void Update()
  {
    if ((double) ((Component) this).transform.localPosition.y > 1.29999995231628)
    {
      if (((Renderer) (SpriteRenderer) this.sombra.GetComponent(typeof (SpriteRenderer))).enabled)
        ((Renderer)(SpriteRenderer) this.sombra.GetComponent(typeof (SpriteRenderer))).enabled = false;
    }
    else
    {
      if (((Renderer)(SpriteRenderer) this.sombra.GetComponent(typeof (SpriteRenderer))).enabled)
        return;
      ((Renderer)(SpriteRenderer) this.sombra.GetComponent(typeof (SpriteRenderer))).enabled = true;
    }
  }

  public virtual void die()
  {
    this.vivo = false;
  }

  public virtual void Main()
  {
  }
}

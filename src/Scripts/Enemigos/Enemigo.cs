/*
 * Drives one enemy: each physics step it slides along x at velocidad while the camera controller
 * allows movement, turns around when it hits a Limite-tagged object, and hurts the Personaje on
 * its first touch. Hits in mega magic mode count down disparosNecesarios through determinarSistema
 * before the enemy is blown up or killed according to its tag. A "ground" object entering its
 * trigger while the character is not hurtable and MagiaMegaPersonaje.personajeBajando is set also
 * explodes it, as does touching a lit Zombie. The static Itinerario, Bonus and MagiaMegaPersonaje
 * fields carry the player state these handlers read and change.
 */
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
  /// <summary>
  /// The x scale from Awake, compared in Start to tell enlarged enemies apart.
  /// </summary>
  private float sizeOriginal;

  public Enemigo()
  {
    poderAgresion = 20;
    disparosNecesarios = 1;
  }

  public virtual void Awake()
  {
    sizeOriginal = transform.localScale.x;
    sombra = transform.FindChild("Otros").FindChild("sombra").gameObject;
    controladorCamara = (ControladorCamara) GameObject.Find("Main Camera").GetComponent(typeof (ControladorCamara));
    personajeAnimado = GameObject.Find("PersonajeAnimado");
  }

  public virtual void Start()
  {
    anim = (Animator) GetComponent(typeof (Animator));
    vivo = true;
    limitado = true;
    agresion = false;
    // Awake runs on instantiation and Start runs later, so a scale set in between shows up here: 1
    // at Awake and 1.5 at Start needs 2 hits, while an equal or smaller scale needs 1.
    if (transform.localScale.x <= sizeOriginal)
      disparosNecesarios = 1;
    else
      disparosNecesarios = 2;
  }

  public virtual void autoDestruccion()
  {
    Destroy(gameObject);
  }

  public virtual void OnTriggerEnter2D(Collider2D other)
  {
    if (other.gameObject.name == "ground" && !Itinerario.personajeAgredible && personajeAnimado && MagiaMegaPersonaje.personajeBajando)
    {
      explotarEnemigo(500, -200, 500, 3f);
      ReproducirSonido.sonido(aplastarZombie, transform.position);
    }
  }

  public virtual void OnCollisionEnter2D(Collision2D other)
  {
    if (other.gameObject.name == "Personaje")
    {
      // agresion latches true after the first hit, so each enemy damages the character at most
      // once, and later touches fall through to the magic and Zombie branches.
      if (!agresion && Itinerario.personajeAgredible && poderAgresion > 0)
      {
        // The blood effect is skipped while the main camera's animation is playing.
        if (!Camera.main.animation.isPlaying)
          Instantiate(Resources.Load("EfectoSangre", typeof (GameObject)));
        Itinerario.vida -= poderAgresion;
        // Taking damage resets the kill bonus streak.
        Bonus.contador = 0;
        Bonus.repeticion = 1;
        ReproducirSonido.sonido(sonidoPerderVidaPersonaje, transform.position);
        Vibracion.vibrar();
        agresion = true;
      }
      else if (Itinerario.magia == "megaPersonaje")
        determinarSistema();
      else if (GetComponent(typeof (Zombie)) && ((Zombie) GetComponent(typeof (Zombie))).prendido)
        explotarEnemigo(100, -100, 50, 3f);
    }
    else
    {
      // Only Limite-tagged objects turn the enemy around, and only while limitado is true;
      // quitarLimitado restores it after one second, so a single wall cannot flip it back and
      // forth.
      if (!("Limite" == other.gameObject.tag) || !limitado)
        return;
      // Negating velocidad and the x scale together makes the sprite face its new direction.
      velocidad = -velocidad;
      Vector3 localScale = transform.localScale;
      localScale.x = -localScale.x;
      transform.localScale = localScale;
      limitado = false;
      StartCoroutine("quitarLimitado");
    }
  }

  public virtual IEnumerator quitarLimitado()
  {
    yield return new WaitForSeconds(1f);
    limitado = true;
  }

  public virtual void FixedUpdate()
  {
    // With a camera controller, movement pauses while its moverse flag is false; without one the
    // enemy always moves, and a positive velocidad moves it toward negative x.
    if (controladorCamara != null)
    {
      if (!controladorCamara.moverse)
        return;
      transform.Translate(new Vector3(-velocidad, 0, 0) * Time.deltaTime);
    }
    else
      transform.Translate(new Vector3(-velocidad, 0, 0) * Time.deltaTime);
  }

  public virtual void determinarSistema()
  {
    // Each hit spends one, so with 2 needed the first call leaves 1 and returns and the second
    // reaches 0 and kills.
    --disparosNecesarios;
    if (disparosNecesarios > 0)
      return;
    ++Bonus.contador;
    if ("Enemigo" == gameObject.tag || "MegaZombie" == gameObject.tag)
    {
      explotarEnemigo(1500, 1500, 500, 3f);
    }
    else if ("EnemigoSprite" == gameObject.tag)
    {
      if (gameObject.name == "Parca(Clone)")
        matarParca();
      else
        matarSprite();
    }
  }

  public virtual void Update()
  {
    // The shadow is hidden while local y is at or above 1.3 and shown below it; the enabled checks
    // avoid rewriting the flag every frame.
    if (transform.localPosition.y >= 1.3f)
    {
      if (((SpriteRenderer) sombra.GetComponent(typeof (SpriteRenderer))).enabled)
        ((SpriteRenderer) sombra.GetComponent(typeof (SpriteRenderer))).enabled = false;
    }
    else
    {
      if (((SpriteRenderer) sombra.GetComponent(typeof (SpriteRenderer))).enabled)
        return;
      ((SpriteRenderer) sombra.GetComponent(typeof (SpriteRenderer))).enabled = true;
    }
  }

  public virtual void die()
  {
    vivo = false;
  }

  public virtual void Main()
  {
  }
}

using UnityEngine;

public partial class Enemigo
{
  //las partes del zombie (hijos de "Partes") salen volando, como en ObjetoExplotable
  public static void separarPartes(Transform partes, int potenciaX, int potenciaY, int potenciaTorque, float gravedad)
  {
    // Int Range excludes max: potenciaX 100 gives -100 to 99.
    foreach (Component parte in partes.GetComponentsInChildren(typeof (Rigidbody2D)))
    {
      Rigidbody2D cuerpo = (Rigidbody2D) parte;
      cuerpo.AddForce(new Vector2(Random.Range(-potenciaX, potenciaX), Random.Range(1, potenciaY)));
      cuerpo.AddTorque(Random.Range(-potenciaTorque, potenciaTorque));
      cuerpo.gravityScale = gravedad;
    }
  }

  public virtual void explotarEnemigo(int potenciaX, int potenciaY, int potenciaTorque, float gravedad)
  {
    // morir gives false once dead, so a second call does nothing.
    if (!morir())
      return;
    separarPartes(transform.FindChild("Partes"), potenciaX, potenciaY, potenciaTorque, gravedad);
    // The body stays 2 s so the parts can fly first.
    Destroy(gameObject, 2f);
  }

  public virtual void matarSprite()
  {
    if (morir())
      Destroy(gameObject);
  }

  public virtual void matarParca()
  {
    matarSprite();
  }

  //el enemigo deja de caminar y de agredir, no se le puede volver a disparar, y suma su score
  private bool morir()
  {
    if (!vivo)
      return false;
    vivo = false;
    velocidad = 0;
    poderAgresion = 0;
    // Collider off, so raycasts and shots stop hitting it.
    collider2D.enabled = false;
    Score.score += scoreGanado;
    ++Itinerario.enemigosMatados;
    return true;
  }
}

using UnityEngine;

public partial class Enemigo
{
  //las partes del zombie (hijos de "Partes") salen volando, como en ObjetoExplotable
  public static void separarPartes(Transform partes, int potenciaX, int potenciaY, int potenciaTorque, float gravedad)
  {
    foreach (Component parte in partes.GetComponentsInChildren(typeof (Rigidbody2D)))
    {
      Rigidbody2D cuerpo = (Rigidbody2D) parte;
      cuerpo.AddForce(new Vector2((float) Random.Range(-potenciaX, potenciaX), (float) Random.Range(1, potenciaY)));
      cuerpo.AddTorque((float) Random.Range(-potenciaTorque, potenciaTorque));
      cuerpo.gravityScale = gravedad;
    }
  }

  public virtual void explotarEnemigo(int potenciaX, int potenciaY, int potenciaTorque, float gravedad)
  {
    if (!this.morir())
      return;
    Enemigo.separarPartes(((Component) this).transform.FindChild("Partes"), potenciaX, potenciaY, potenciaTorque, gravedad);
    Object.Destroy((Object) ((Component) this).gameObject, 2f);
  }

  public virtual void matarSprite()
  {
    if (this.morir())
      Object.Destroy((Object) ((Component) this).gameObject);
  }

  public virtual void matarParca()
  {
    this.matarSprite();
  }

  //el enemigo deja de caminar y de agredir, no se le puede volver a disparar, y suma su score
  private bool morir()
  {
    if (!this.vivo)
      return false;
    this.vivo = false;
    this.velocidad = 0;
    this.poderAgresion = 0;
    ((Component) this).collider2D.enabled = false;
    Score.score += this.scoreGanado;
    ++Itinerario.enemigosMatados;
    return true;
  }
}

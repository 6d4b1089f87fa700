/*
 * Holds game state in static fields that other scripts share, such as health, current magic and
 * the level-finished flag, plus per-level star thresholds. Static fields persist when a new scene
 * loads, so Start resets them for each level, restores the normal time scale, and records this
 * scene's index as the last level played.
 */
using UnityEngine;

[System.Serializable]
public class Itinerario : MonoBehaviour
{
  public GameObject adsManager;
  [System.NonSerialized]
  public static int vida = 100;
  [HideInInspector]
  public int puntajeUnaEstrella;
  [HideInInspector]
  public int puntajeDosEstrellas;
  [HideInInspector]
  public int puntajeTresEstrellas;
  [System.NonSerialized]
  public static bool personajeAgredible;
  [System.NonSerialized]
  public static GameObject personaje;
  [System.NonSerialized]
  public static int enemigosMatados;
  [System.NonSerialized]
  public static Color colorLetras = Color.white;
  [System.NonSerialized]
  public static int cantidadVidas;
  [System.NonSerialized]
  public static bool alive;
  [System.NonSerialized]
  public static bool nivelTerminado;
  [System.NonSerialized]
  public static string magia;
  [System.NonSerialized]
  public static bool mostrarTutorial;

  public Itinerario()
  {
    // Fin reads puntajeUnaEstrella as the pass mark; the constructor leaves it at its default.
    puntajeDosEstrellas = 2000;
    puntajeTresEstrellas = 3000;
  }

  public virtual void Start()
  {
    magia = string.Empty;
    nivelTerminado = false;
    personajeAgredible = true;
    enemigosMatados = 0;
    cantidadVidas = 3;
    vida = 100;
    alive = true;
    Time.timeScale = 1f;
    personaje = GameObject.Find("Personaje");
    PlayerPrefs.SetInt("ultimo_nivel", Application.loadedLevel);
  }

  public virtual void Main()
  {
  }
}

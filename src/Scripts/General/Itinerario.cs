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
    this.puntajeDosEstrellas = 2000;
    this.puntajeTresEstrellas = 3000;
  }

  public virtual void Start()
  {
    Itinerario.magia = string.Empty;
    Itinerario.nivelTerminado = false;
    Itinerario.personajeAgredible = true;
    Itinerario.enemigosMatados = 0;
    Itinerario.cantidadVidas = 3;
    Itinerario.vida = 100;
    Itinerario.alive = true;
    Time.timeScale = 1f;
    GameObject gameObject = GameObject.Find("Normal");
    Itinerario.personaje = GameObject.Find("Personaje");
    PlayerPrefs.SetInt("ultimo_nivel", Application.loadedLevel);
  }

  public virtual void Main()
  {
  }
}

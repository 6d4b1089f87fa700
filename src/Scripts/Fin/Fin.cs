/*
 * Ends the level when the Personaje enters this trigger: it marks the level finished, stores the
 * best score, and after 0.3 seconds freezes the character and camera and shows the end screen
 * under the camera. The score is checked against the MainController's one-star threshold. Passing
 * moves the "current" PlayerPrefs progress forward, and failing swaps in the failed sprite. The
 * level number comes from the scene name after its underscore.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class Fin : MonoBehaviour
{
  public Sprite spriteLevelFailed;
  public GameObject pantallaFin;
  private AnimatorPersonaje animPersonaje;
  private bool terminado;
  private int puntajeNecesario;
  private GameObject nuevaPantalla;
  private bool triggered;
  private GameObject personaje;

  public Fin()
  {
  }

  public virtual void Awake()
  {
    animPersonaje = (AnimatorPersonaje) GameObject.Find("PersonajeAnimado").GetComponent(typeof (AnimatorPersonaje));
  }

  public virtual void Start()
  {
    triggered = false;
    terminado = false;
    puntajeNecesario = ((Itinerario) GameObject.Find("MainController").GetComponent(typeof (Itinerario))).puntajeUnaEstrella;
  }

  public virtual void OnTriggerEnter2D(Collider2D other)
  {
    if (!(other.gameObject.name == "Personaje") || triggered)
      return;
    personaje = other.gameObject;
    Itinerario.nivelTerminado = true;
    triggered = true;
    guardarPuntaje();
    StartCoroutine("finish");
  }

  public virtual IEnumerator finish()
  {
    yield return new WaitForSeconds(0.3f);
    personaje.transform.FindChild("PersonajeAnimado").gameObject.SetActive(false);
    Itinerario.magia = string.Empty;
    new ControlGUI().ocultar();
    GameObject camara = GameObject.Find("Main Camera");
    camara.camera.orthographicSize = 6.5f;
    animPersonaje.velocidadMaxima = 0;
    ((ControladorCamara) camara.GetComponent(typeof (ControladorCamara))).moverse = false;
    nuevaPantalla = (GameObject) Instantiate(pantallaFin, Camera.main.transform.position, Quaternion.identity);
    nuevaPantalla.transform.parent = Camera.main.transform;
    // The end screen is centred on the camera at local (0, 0, 10).
    Vector3 posicion = nuevaPantalla.transform.localPosition;
    posicion.z = 10f;
    nuevaPantalla.transform.localPosition = posicion;
    posicion = nuevaPantalla.transform.localPosition;
    posicion.y = 0f;
    nuevaPantalla.transform.localPosition = posicion;
    posicion = nuevaPantalla.transform.localPosition;
    posicion.x = 0f;
    nuevaPantalla.transform.localPosition = posicion;
    string nivelActual = Application.loadedLevelName;
    string[] res = nivelActual.Split('_');
    // The scene name must look like Level_N: "Level_7" gives 7, and a name without a number after
    // the underscore makes int.Parse throw.
    int numeroNivel = int.Parse(res[1]);
    Spawn.crear = false;
    if (Score.score < puntajeNecesario)
    {
      mostrarFailed();
    }
    else
    {
      int current = PlayerPrefs.GetInt("current");
      // Progress only moves forward: finishing Level_5 with current 5 stores 6, replaying Level_3
      // with current 6 changes nothing, and Level_22 stores 1000, which ControladorEscenario
      // treats as unlocked.
      if (current <= numeroNivel)
      {
        if (nivelActual == "Level_22")
          PlayerPrefs.SetInt("current", 1000);
        else
          PlayerPrefs.SetInt("current", numeroNivel + 1);
      }
    }
    foreach (GameObject enemigo in GameObject.FindGameObjectsWithTag("Enemigo"))
      Destroy(enemigo);
  }

  public virtual void mostrarFailed()
  {
    ((SpriteRenderer) GameObject.Find("levelClear").GetComponent(typeof (SpriteRenderer))).sprite = spriteLevelFailed;
    if (nuevaPantalla)
      nuevaPantalla.SendMessage("mostrarOpciones");
  }

  public virtual void guardarPuntaje()
  {
    string nivelActual = Application.loadedLevelName;
    string[] res = nivelActual.Split('_');
    int numeroNivel = int.Parse(res[1]);
    // Keeps the higher of this run's score and the stored one.
    PlayerPrefs.SetInt("puntaje_nivel_" + numeroNivel, Mathf.Max(Score.score, PlayerPrefs.GetInt("puntaje_nivel_" + numeroNivel)));
  }

  public virtual void Main()
  {
  }
}

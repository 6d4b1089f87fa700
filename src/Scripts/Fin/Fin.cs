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
    this.animPersonaje = (AnimatorPersonaje) GameObject.Find("PersonajeAnimado").GetComponent(typeof (AnimatorPersonaje));
  }

  public virtual void Start()
  {
    this.triggered = false;
    this.terminado = false;
    this.puntajeNecesario = ((Itinerario) (object) GameObject.Find("MainController").GetComponent(typeof (Itinerario))).puntajeUnaEstrella;
  }

  public virtual void OnTriggerEnter2D(Collider2D other)
  {
    if (!(((Object) ((Component) other).gameObject).name == "Personaje") || this.triggered)
      return;
    this.personaje = ((Component) other).gameObject;
    Itinerario.nivelTerminado = true;
    this.triggered = true;
    this.guardarPuntaje();
    this.StartCoroutine("finish");
  }

  public virtual IEnumerator finish()
  {
    yield return (object) new WaitForSeconds(0.3f);
    ((Component) this.personaje.transform.FindChild("PersonajeAnimado")).gameObject.SetActive(false);
    Itinerario.magia = string.Empty;
    new ControlGUI().ocultar();
    GameObject gameObject = GameObject.Find("Main Camera");
    gameObject.camera.orthographicSize = 6.5f;
    this.animPersonaje.velocidadMaxima = 0;
    ((ControladorCamara) (object) gameObject.GetComponent(typeof (ControladorCamara))).moverse = false;
    this.nuevaPantalla = (GameObject) Object.Instantiate((Object) this.pantallaFin, ((Component) Camera.main).transform.position, Quaternion.identity);
    this.nuevaPantalla.transform.parent = ((Component) Camera.main).transform;
    Vector3 posicion = this.nuevaPantalla.transform.localPosition;
    posicion.z = 10f;
    this.nuevaPantalla.transform.localPosition = posicion;
    posicion = this.nuevaPantalla.transform.localPosition;
    posicion.y = 0f;
    this.nuevaPantalla.transform.localPosition = posicion;
    posicion = this.nuevaPantalla.transform.localPosition;
    posicion.x = 0f;
    this.nuevaPantalla.transform.localPosition = posicion;
    string nivelActual = Application.loadedLevelName;
    UnityScript.Lang.Array res = (UnityScript.Lang.Array) nivelActual.Split('_');
    object obj = res[1];
    if (!(obj is string))
      obj = Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof (string));
    int numeroNivel = int.Parse((string) obj);
    Spawn.crear = false;
    if (Score.score < this.puntajeNecesario)
    {
      this.mostrarFailed();
    }
    else
    {
      int num = PlayerPrefs.GetInt("current");
      if (num <= numeroNivel)
      {
        if (nivelActual == "Level_22")
          PlayerPrefs.SetInt("current", 1000);
        else
          PlayerPrefs.SetInt("current", numeroNivel + 1);
      }
    }
    GameObject[] gameObjectsWithTag = GameObject.FindGameObjectsWithTag("Enemigo");
    int index = 0;
    GameObject[] gameObjectArray = gameObjectsWithTag;
    int length = gameObjectArray.Length;
    while (index < length)
      Object.Destroy((Object) gameObjectArray[index++]);
  }

  public virtual void mostrarFailed()
  {
    ((SpriteRenderer) (object) GameObject.Find("levelClear").GetComponent(typeof (SpriteRenderer))).sprite = this.spriteLevelFailed;
    if ((bool) (Object) this.nuevaPantalla)
      this.nuevaPantalla.SendMessage("mostrarOpciones");
  }

  public virtual void guardarPuntaje()
  {
    string str = Application.loadedLevelName;
    UnityScript.Lang.Array times = (UnityScript.Lang.Array) str.Split('_');
    object obj = times[1];
    if (!(obj is string))
      obj = Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof (string));
    int num = int.Parse((string) obj);
    PlayerPrefs.SetInt(Boo.Lang.Runtime.RuntimeServices.op_Addition("puntaje_nivel_", (object) num), Mathf.Max((int) Score.score, PlayerPrefs.GetInt(Boo.Lang.Runtime.RuntimeServices.op_Addition("puntaje_nivel_", (object) num))));
  }

  public virtual void Main()
  {
  }
}

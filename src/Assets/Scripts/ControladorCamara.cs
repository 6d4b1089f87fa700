/*
 * Scrolls the camera and zooms it from the character's height. Awake finds "Personaje". Start
 * keeps the camera still and hides a freshly made ControlGUI. Once autorizarEnemigos is called,
 * FixedUpdate moves the camera along x at velocidadCamara units per second and widens the
 * orthographic view as the character climbs above 3.6. autorizarEnemigos also carries the
 * character along with the camera, resets the level-finished flag, enables enemy spawning when no
 * tutorial is showing, and shows the GUI.
 */
using System.Collections;

[System.Serializable]
public class ControladorCamara : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Set from other code, since it is hidden in the Inspector.
    /// </summary>
    [UnityEngine.HideInInspector]   public float velocidadCamara;
    [UnityEngine.HideInInspector]   public bool moverse = false;
    UnityEngine.GameObject personaje;
    ControlGUI gui;
    bool autorizado = true;

    public virtual void Awake()
    {
      personaje = UnityEngine.GameObject.Find("Personaje");
    }

    public virtual void Start()
    {
        moverse = false;
        gui = new ControlGUI();
        gui.ocultar();
    }

    public virtual void FixedUpdate()
    {
        if (moverse == true)
        {
            transform.Translate( new UnityEngine.Vector3(velocidadCamara, 0, 0) * UnityEngine.Time.deltaTime);

            float Zoom = 0;

            float velocidadZoom = 5;

            if ( personaje.transform.localPosition.y > 3.6f )
                Zoom = 1 + ((personaje.transform.localPosition.y - 3.6f) * velocidadZoom )* UnityEngine.Time.deltaTime;
            else
                Zoom = 1;

            camera.orthographicSize = 9 * Zoom;

        }
    }

    public virtual void autorizarEnemigos()
    {
        moverse = true;
        // Making the character a child of the camera lets the Translate in FixedUpdate move it
        // too.
        personaje.transform.parent = transform;

        Itinerario.nivelTerminado = false;
        if (Itinerario.mostrarTutorial == false)
            Spawn.crear = true;
        else
            Spawn.crear = false;
        gui.mostrar();

    }

    public virtual IEnumerator autorizar()
    {
        // Sets autorizado after a five-second wait when run as a coroutine.
        yield return new UnityEngine.WaitForSeconds(5);
        autorizado = true;
    }
}

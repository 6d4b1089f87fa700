/// <summary>
/// Switches the children of this structure on and off against the x of the object named
/// "Constructor". Start finds the camera's ControladorCamara and the Constructor, then collects
/// this object's transforms into objetos. Only while the camera controller's moverse flag is set
/// does Update activate each transform at or left of the Constructor and deactivate the rest.
/// </summary>
[System.Serializable]
public class ControladorEstructura : UnityEngine.MonoBehaviour
{
    UnityEngine.GameObject camara;
    ControladorCamara controladorCamara;
    UnityEngine.GameObject cons;
    /// <summary>
    /// Filled once by reconocerObjetos in Start. Transforms created later are not included.
    /// </summary>
    public UnityScript.Lang.Array objetos;
    public UnityScript.Lang.Array hijos;

    public virtual void Start()
    {
        camara = UnityEngine.GameObject.Find("Main Camera");
        controladorCamara = camara.GetComponent<ControladorCamara>();
        cons = UnityEngine.GameObject.Find("Constructor");
        reconocerObjetos();
    }

    public virtual void Update()
    {
        if(controladorCamara.moverse==true)
        {
            int i = 0;
            foreach(UnityEngine.Transform o in objetos)
            {
                // Entries may be null once their objects have been destroyed, so those are
                // skipped.
                if(o!=null)
                {
                    bool mayorCero;
                    // A difference of zero or more means the object is at or behind the
                    // Constructor's x. For example, with the Constructor at 50, a child at 49 is
                    // active and one at 51 is hidden.
                    if(cons.transform.position.x - o.position.x >= 0)
                        mayorCero = true;
                    else
                        mayorCero = false;

                    if (!mayorCero)
                    {
                        // Each activeSelf check keeps SetActive from being called when the state
                        // already matches.
                        if ( o.gameObject.activeSelf)
                            o.gameObject.SetActive(false);
                    }
                    else
                    {
                        if (o.gameObject.activeSelf==false)
                        {
                            o.gameObject.SetActive(true);
                        }
                    }

                }
                i++;
            }
            
        }
    }

    public virtual void reconocerObjetos()
    {
        objetos = (UnityScript.Lang.Array)transform.GetComponentsInChildren(typeof(UnityEngine.Transform));
    }
}

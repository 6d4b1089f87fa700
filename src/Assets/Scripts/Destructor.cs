/// <summary>
/// A trigger that deactivates scene objects it touches while the camera is scrolling. Awake finds
/// ControladorCamara on "Main Camera". On entry, objects tagged "Objeto" or "ObjetoExplotable" that
/// carry an Objetos component are sent "desactivar".
/// </summary>
[System.Serializable]
public class Destructor : UnityEngine.MonoBehaviour
{
    UnityEngine.GameObject camara;
    ControladorCamara controladorCamara;

    public virtual void Awake()
    {
        camara = UnityEngine.GameObject.Find("Main Camera");
        controladorCamara = camara.GetComponent<ControladorCamara>();
    }

    public virtual void OnTriggerEnter2D(UnityEngine.Collider2D other)
    {
        // Before the camera starts moving, overlaps are ignored, so objects placed inside the
        // trigger at load stay untouched.
        if(controladorCamara.moverse==true)
        {
            UnityEngine.GameObject otherObj = other.gameObject;
            if(otherObj.tag=="Objeto" || otherObj.tag=="ObjetoExplotable")
            {
                // The component check limits the message to objects with Objetos, which presumably
                // handles desactivar.
                if(otherObj.GetComponent<Objetos>())
                    otherObj.SendMessage("desactivar");
            }
        }  
    }
}

/*
 * Controls the rate-the-game popup shown over the end-of-level screen. Start collapses the popup
 * to zero scale at a fixed position, and its "popupRate" animation presumably reveals it. Touches
 * on "botonRate" enlarge the button and then run rate, which saves the flag, opens the store page
 * and closes the popup. Touches on "cerrarRate" run cerrarRate, which closes the popup and moves
 * straight on to the next level. Both paths close the popup by playing its animation backwards.
 * Each one then re-enables the OpcionesFinNivel script on the end screen's "opciones" child.
 */
using System.Collections;

[System.Serializable]
public class ControladorPopupRate : UnityEngine.MonoBehaviour
{

    /// <summary>
    /// Set at the end of rate. It blocks the close button from also being handled afterwards.
    /// </summary>
    bool rated;

    public virtual void Start()
    {
        transform.localScale = new UnityEngine.Vector3(0, 0, 0);
        transform.localPosition = new UnityEngine.Vector3(0, 2, 1);
    }


    public virtual void Update()
    {

        foreach (UnityEngine.Touch t in UnityEngine.Input.touches)
        {
			
            UnityEngine.RaycastHit2D hit;
            hit = UnityEngine.Physics2D.Raycast(UnityEngine.Camera.main.ScreenToWorldPoint(t.position), UnityEngine.Vector2.zero);
            if (hit.collider)
            {
                UnityEngine.GameObject gObj = hit.collider.gameObject;
                if (gObj.name == "botonRate")
                {

					// Grows the button by 20 percent each time a touch begins on it.
					if(t.phase == UnityEngine.TouchPhase.Began)
					{
						gObj.transform.localScale = gObj.transform.localScale*1.2f;
					}
                    
                    // A finger held still also counts, so a long press triggers rating without a
                    // release.
                    if (t.phase == UnityEngine.TouchPhase.Ended || t.phase == UnityEngine.TouchPhase.Stationary)
                    {
                        gObj.SetActive(false);
                        StartCoroutine(rate());
                    }
                        
                }
                else if (gObj.name == "cerrarRate"&&!rated&&t.phase == UnityEngine.TouchPhase.Began)
                {
                    StartCoroutine(cerrarRate());
                }
            }

        }
    }

    public virtual IEnumerator cerrarRate()
    {
        // A speed of -1 with normalizedTime 1 plays the clip from its end back to its start,
        // reversing the open animation.
        animation["popupRate"].speed = -1;
        animation["popupRate"].normalizedTime = 1;
        animation.Play("popupRate");

        // Waits out the reversed clip before handing control back to the end screen.
        yield return new UnityEngine.WaitForSeconds(1);
        UnityEngine.GameObject finPantalla = UnityEngine.GameObject.Find("PantallaFinNivel(Clone)");
        if(finPantalla!=null)
        {
            finPantalla.transform.FindChild("opciones").gameObject.GetComponent<OpcionesFinNivel>().enabled = true;
            // Reaches the end screen through SendMessage, which calls any cargarSiguienteNivel
            // method on that object's scripts.
            finPantalla.transform.FindChild("opciones").gameObject.SendMessage("cargarSiguienteNivel");
        }
        
    }

    public virtual IEnumerator rate()
    {
        // Saves "rate" = 1 before anything else, so the choice is recorded even if opening the
        // page throws.
        UnityEngine.PlayerPrefs.SetInt("rate",1);
        try
        {
            UnityEngine.Application.OpenURL("market://details?id=com.meldaDor.ZombieDread");
        }
        catch(System.Exception)
        {
            
        }
       
        yield return new UnityEngine.WaitForSeconds(1);
        animation["popupRate"].speed = -1;
        animation["popupRate"].normalizedTime = 1;
        animation.Play("popupRate");

        yield return new UnityEngine.WaitForSeconds(1);
        UnityEngine.GameObject finPantalla = UnityEngine.GameObject.Find("PantallaFinNivel(Clone)");
        finPantalla.transform.FindChild("opciones").gameObject.GetComponent<OpcionesFinNivel>().enabled = true;
        // Instead of loading the next level, this path keeps the end screen and moves it to y = 2.
        UnityEngine.Vector3 posFin = finPantalla.transform.localPosition;
        posFin.y = 2;
        finPantalla.transform.localPosition = posFin;
        rated = true;
    }
}

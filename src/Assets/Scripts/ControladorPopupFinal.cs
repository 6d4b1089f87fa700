/// <summary>
/// Final score screen. Start adds up the saved scores for levels 1 to 22 and writes the total into
/// the child "score". Update loads the "Presentacion" scene when a touch begins on the collider
/// named "menu".
/// </summary>
[System.Serializable]
public class ControladorPopupFinal : UnityEngine.MonoBehaviour
{
    UnityEngine.GameObject mainMenu;

    public virtual void Start()
    {
        mainMenu = UnityEngine.GameObject.Find("mainMenu");
        int sum=0;
        for(int i=1 ;i<=22;i++)
        {
            // GetInt returns 0 for a missing key, so levels that have never been scored add
            // nothing.
            sum = sum + UnityEngine.PlayerPrefs.GetInt("puntaje_nivel_"+i);
        }
        UnityEngine.Transform score = transform.FindChild("score");
        score.GetComponent<UnityEngine.TextMesh>().text = "Your final score is : "+sum;

    }


    public virtual void Update()
    {

        foreach (UnityEngine.Touch t in UnityEngine.Input.touches)
        {
           
            UnityEngine.RaycastHit2D hit;
            // A zero-direction 2D raycast at the touch's world point returns the collider under
            // the finger.
            hit = UnityEngine.Physics2D.Raycast(UnityEngine.Camera.main.ScreenToWorldPoint(t.position), UnityEngine.Vector2.zero);
            if (t.phase == UnityEngine.TouchPhase.Began && hit.collider)
            {
                if (hit.collider.name == "menu")
                {
                    // The label is changed before LoadLevel, so "loading..." shows while the scene
                    // loads.
                    mainMenu.GetComponent<UnityEngine.TextMesh>().text = "loading...";
                    UnityEngine.Application.LoadLevel("Presentacion");

                }
            }
        }
    }
}

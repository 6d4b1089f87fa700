/*
 * A napalm object that lives at most 5 seconds and is removed early as the character nears it.
 * Start finds "Personaje" and starts the timed destroy. Update stops the particles within 15 units
 * and destroys the object within 7 units. Collisions set fire to tagged objects and enemies
 * through their "Fuego" children.
 */
using System.Collections;

[System.Serializable]
public class DestruirNapalm : UnityEngine.MonoBehaviour
{
    UnityEngine.GameObject personaje;

    public virtual void Start()
    {
        personaje = UnityEngine.GameObject.Find("Personaje");
        StartCoroutine("destruir");
    }

    public virtual IEnumerator destruir()
    {
        yield return new UnityEngine.WaitForSeconds(5);
        if (gameObject != null)
            UnityEngine.Object.Destroy(gameObject);
    }

    public virtual void Update()
    {
        // d is measured along x only and is positive while the napalm is ahead of the character.
        // At napalm x 20 and character x 8, d is 12, so the particles stop but the object remains.
        float d = transform.position.x - personaje.transform.position.x;
        if (d < 15)
        {
            particleSystem.Stop();
        }
        if (d < 7)
        {

            UnityEngine.Object.Destroy(gameObject);
        }

    }

    public virtual void OnCollisionEnter2D(UnityEngine.Collision2D other)
    {
        if (other.gameObject.tag == "Objeto")
        {
            UnityEngine.GameObject obj = other.gameObject;
            // Only objects that have a "Fuego" child get fire. Others are left alone.
            if (obj.transform.FindChild("Fuego"))
                obj.transform.FindChild("Fuego").GetComponent<UnityEngine.ParticleSystem>().Play();
        }
        else if (other.gameObject.tag == "Enemigo")
        {
            UnityEngine.GameObject enemigo = other.gameObject;
            // Enemies must have a "Fuego" child with EncenderEnemigo. Enabling that script starts
            // the burning.
            enemigo.transform.FindChild("Fuego").GetComponent<EncenderEnemigo>().enabled = true;
        }

    }
}

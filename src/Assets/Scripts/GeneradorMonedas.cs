/*
 * Builds a grid of coins from a child named Moneda, used as a template. Start measures the
 * template's sprite, then crearMonedas clones it filas × columnas times under this object and
 * destroys the template.
 */
using UnityEngine;

public class GeneradorMonedas : MonoBehaviour {

    public int columnas;
    public int filas;
    public float distanciaEntreMonedas;

    private GameObject moneda;
    private Vector2 sizeMoneda;
    
    void Start()
    {
        moneda = transform.FindChild("Moneda").gameObject;
        Bounds tamañoMoneda = (moneda.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite.bounds;
        sizeMoneda.x = tamañoMoneda.size.x;
        sizeMoneda.y = tamañoMoneda.size.y;
        crearMonedas();
    }


    public void  crearMonedas(){

        
        for (int i = 0; i < filas; i++)
        {
            for (int j = 0; j < columnas; j++)
            {
                GameObject copiaMoneda = (GameObject) Instantiate(moneda);
                copiaMoneda.transform.parent = transform;

                // Columns run right and rows run down, each spaced by the sprite size plus
                // distanciaEntreMonedas. For example, width 1 and gap 0.5 put column 2 at x = 3.
                float posicionX = j * sizeMoneda.x + distanciaEntreMonedas * j;
                float posicionY = -i * sizeMoneda.y - distanciaEntreMonedas * i;
               
                copiaMoneda.transform.localPosition = new Vector3(posicionX, posicionY, moneda.transform.localPosition.z);
            }
        }
        Destroy(moneda);
    }

}

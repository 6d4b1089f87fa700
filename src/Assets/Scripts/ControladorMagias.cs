/// <summary>
/// Possibly places one magic pickup when constructed. The constructor finds every object tagged
/// "posicionMagia", picks one at random and stores its position. On a coin flip, it instantiates
/// the "Magia" resource there under "ObjetosPantalla". At least one tagged object must exist, or
/// the random index has nothing to read.
/// </summary>
[System.Serializable]
public class ControladorMagias
{
    UnityEngine.GameObject[] posiciones;
    UnityEngine.GameObject magia;
    UnityEngine.Vector3 posicionMagia;

    public ControladorMagias()
    {
        buscarPosiciones();
        determinarPosicion();
        instanciarMagia();
    }

    void buscarPosiciones()
    {
        posiciones = UnityEngine.GameObject.FindGameObjectsWithTag("posicionMagia");
    }

    void determinarPosicion()
    {
        // The integer overload excludes the maximum, so the index runs from 0 to Length - 1.
        int numero = UnityEngine.Random.Range(0,posiciones.Length);
        posicionMagia = posiciones[numero].transform.position;
    }

    void instanciarMagia()
    {
        UnityEngine.GameObject prefabMagia = (UnityEngine.GameObject)UnityEngine.Resources.Load("Magia");
        // Gives 0 or 1, so the magic appears about half the time.
        int posibilidad = UnityEngine.Random.Range(0,2);
        if(posibilidad==1)
        {
            magia = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(prefabMagia,posicionMagia,UnityEngine.Quaternion.identity);
            magia.transform.parent = UnityEngine.GameObject.Find("ObjetosPantalla").transform;
        }
    }
}

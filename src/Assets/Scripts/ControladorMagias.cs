[System.Serializable]
public class ControladorMagias
{
    UnityEngine.GameObject[] posiciones;
    UnityEngine.GameObject magia;
    UnityEngine.Vector3 posicionMagia;

    public ControladorMagias()
    {
        ControladorMagias self_ = this;
        self_.buscarPosiciones();
        self_.determinarPosicion();
        self_.instanciarMagia();
    }

    void buscarPosiciones()
    {
        posiciones = UnityEngine.GameObject.FindGameObjectsWithTag("posicionMagia");
    }

    void determinarPosicion()
    {
        int numero = UnityEngine.Random.Range(0,posiciones.Length);
        posicionMagia = posiciones[numero].transform.position;
    }

    void instanciarMagia()
    {
        UnityEngine.GameObject cohete = (UnityEngine.GameObject)UnityEngine.Resources.Load("Magia");
        UnityEngine.GameObject gameObj = new UnityEngine.GameObject();
        int posibilidA = UnityEngine.Random.Range(0,2);
        if(posibilidA==1)
        {
            magia = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(cohete,posicionMagia,UnityEngine.Quaternion.identity);
            magia.transform.parent = UnityEngine.GameObject.Find("ObjetosPantalla").transform;
        }
        UnityEngine.Object.Destroy(gameObj);
    }
}

/// <summary>
/// Lays out a run of ground blocks under this object from one reference child named "Bloque". Awake
/// caches the reference block, the end marker, the empty platform and the checkpoint. Start then
/// calls ordenarReferencia before construirBloques, and that order matters because the clones copy
/// the reference as it stands after its parts are resized. ordenarReferencia sizes and places the
/// ground, hole, limit, terrain and soil parts from medidaBloque and the pozo flag. It also
/// stretches the platform and places the checkpoint from cantidadBloques. construirBloques clones
/// the reference cantidadBloques - 1 times, one block width apart, and puts the end marker on the
/// last block.
/// </summary>
[System.Serializable]
public class ControladorBloques : UnityEngine.MonoBehaviour
{
    //------ referencias ----//
  [UnityEngine.HideInInspector]   public bool pozo = true;
    [UnityEngine.HideInInspector]   public int cantidadBloques = 1;
    /// <summary>
    /// Width of one block in local units. It sets the clone spacing and the scale of every part.
    /// </summary>
    [UnityEngine.HideInInspector]    public int medidaBloque = 200;
    UnityEngine.GameObject bloqueReferencia;
    UnityEngine.GameObject fin;
    UnityEngine.GameObject plataforma;
    UnityEngine.GameObject checkpoint;
    //--------------------------//

    public virtual void Awake()
    {
        // These children must exist under this object, or the .gameObject access fails in Awake.
        bloqueReferencia = transform.FindChild("Bloque").gameObject;
        fin = transform.FindChild("Fin").gameObject;
        plataforma = transform.FindChild("Plataforma").gameObject;
        checkpoint = transform.FindChild("cp1").gameObject;
    }

    public virtual void Start()
    {
        ordenarReferencia();
        construirBloques();
    }

    public virtual void ordenarReferencia()
    {
        //-----partes del bloque de referencia-------//
        UnityEngine.GameObject ground = bloqueReferencia.transform.FindChild("Ground").gameObject;
        UnityEngine.GameObject limite = bloqueReferencia.transform.FindChild("Limite").gameObject;
        UnityEngine.GameObject pozoObj = bloqueReferencia.transform.FindChild("Pozo").gameObject;
        UnityEngine.GameObject terreno = bloqueReferencia.transform.FindChild("Terreno").gameObject;
        UnityEngine.GameObject tierra = bloqueReferencia.transform.FindChild("Tierra").gameObject;

        UnityEngine.Vector3 scl = pozoObj.transform.localScale;
        // The unscaled width of the hole sprite times its x scale gives its width in local units.
        // For example, a sprite 10 wide at scale 2 gives pozoXActual = 20.
        float pozoX = pozoObj.GetComponent<UnityEngine.SpriteRenderer>().sprite.bounds.size.x;
        float pozoXActual = pozoObj.transform.localScale.x * pozoX;

        //------Modificar visibilidad sprites----//

        terreno.renderer.sortingLayerName = "background1";
		tierra.renderer.sortingLayerName = "background1";

        //----------Ajustar desde editor---------//

        if (pozo == true)
        {
            // The ground is shortened by the hole width and shifted left by half of it. With
            // medidaBloque 200 and pozoXActual 20, the ground gets scale x 180 and x -10.
            float xGround = medidaBloque - pozoXActual;
            scl.x = xGround;
            ground.transform.localScale = scl;

            float xPos = -pozoXActual / 2;
            UnityEngine.Vector3 tr = ground.transform.localPosition;
            tr.x = xPos;
            ground.transform.localPosition = tr;

            //------ visibilidad objetos en pozo -------//
            pozoObj.renderer.enabled = true;
            limite.SetActive(true);

        }
        else
        {
            int xGround = medidaBloque;
            scl.x = xGround;
            ground.transform.localScale = scl;

            int xPos = 0;
            UnityEngine.Vector3 tr = ground.transform.localPosition;
            tr.x = xPos;
            ground.transform.localPosition = tr;

            //------ visibilidad objetos en pozo -------//
            pozoObj.renderer.enabled = false;
            limite.SetActive(false);
        }

        //-------terreno-------//
        int xTerreno = medidaBloque; //escala de terreno
        UnityEngine.Vector3 trTerreno = terreno.transform.localScale;
        trTerreno.x = xTerreno;
        terreno.transform.localScale = trTerreno;

        int posTerreno = 0;
        UnityEngine.Vector3 trPosTerreno = terreno.transform.localPosition;
        trPosTerreno.x = posTerreno;
        terreno.transform.localPosition = trPosTerreno;

        //----tierra----//
        int xTierra = medidaBloque;
        UnityEngine.Vector3 trTierra = tierra.transform.localScale;
        trTierra.x = xTierra;
        tierra.transform.localScale = trTierra;

        int posTierra = 0;
        UnityEngine.Vector3 trPosTierra = tierra.transform.localPosition;
        trPosTierra.x = posTierra;
        tierra.transform.localPosition = trPosTierra;

        //-----pozo-----//

        float xPozo = (medidaBloque / 2) - (pozoXActual / 2);
        UnityEngine.Vector3 trPozo = pozoObj.transform.localPosition;
        trPozo.x = xPozo;
        pozoObj.transform.localPosition = trPozo;

        //------limite------//

        float xLimite = pozoXActual; // largo del pozoX
        UnityEngine.Vector3 trLimite = limite.transform.localScale;
        trLimite.x = xLimite;
        limite.transform.localScale = trLimite;

        // Uses the same x as the hole, so the limit covers the hole, scaled to the hole's width.
        float xPosLimite = (medidaBloque / 2) - (pozoXActual / 2);
        UnityEngine.Vector3 trPosLimite = limite.transform.localPosition;
        trPosLimite.x = xPosLimite;
        limite.transform.localPosition = trPosLimite;

        //-------plataforma vacia--------//
        int escalaPlaforma = medidaBloque * cantidadBloques - medidaBloque;
        int vPlatX = escalaPlaforma;
        UnityEngine.Vector3 trPlatX = plataforma.transform.localScale;
        trPlatX.x = vPlatX;
        plataforma.transform.localScale = trPlatX;

        int posPlat = escalaPlaforma / 2;
        UnityEngine.Vector3 trPos = plataforma.transform.localPosition;
        trPos.x = posPlat;
        plataforma.transform.localPosition = trPos;
        
        //-------checkpoint--------//

        int checkPoint = (medidaBloque * cantidadBloques / 2) - (medidaBloque/4);
        UnityEngine.Vector3 trChk = checkpoint.transform.localPosition;
        trChk.x = checkPoint;
        checkpoint.transform.localPosition = trChk;
        


    }

    public virtual void construirBloques()
    {
        float x = 0;  //Este valor guarda la posición del final del penultimo bloque. Esto para poder finalizar el nivel
        //-------Contrucción de los bloques-------//
        for (int i = 0; i < cantidadBloques; i++)
        {
            // Index 0 is the reference block itself, so only indices 1 and up are cloned.
            if (i != 0) {
                UnityEngine.GameObject bloque = UnityEngine.Object.Instantiate(bloqueReferencia) as UnityEngine.GameObject;
                // The clone is parented first, so the y, z and x set below are local to this
                // object, and y and z match the reference.
                bloque.transform.parent = transform;
                float posBloqueY = bloqueReferencia.transform.localPosition.y;
                UnityEngine.Vector3 trY = bloque.transform.localPosition;
                trY.y = posBloqueY;
                bloque.transform.localPosition = trY;

                // Block i sits at medidaBloque * i, for example 0, 200, 400 for three blocks.
                int translateX = medidaBloque * i;
                UnityEngine.Vector3 trX = bloque.transform.localPosition;
                trX.x = translateX;
                bloque.transform.localPosition = trX;

                float posBloqueZ = bloqueReferencia.transform.localPosition.z;
                UnityEngine.Vector3 trZ = bloque.transform.localPosition;
                trZ.z = posBloqueZ;
                bloque.transform.localPosition = trZ;

                if (i == cantidadBloques - 1) x = bloque.transform.localPosition.x; //Esto para capturar el ultimo bloque
            }
        }

        
        // The end marker goes to the last block's x, 200 * (cantidadBloques - 1). With a single
        // block, no clone is made and it stays at 0.
        float finX = x;
        UnityEngine.Vector3 finTr = fin.transform.localPosition;
        finTr.x = finX;
        fin.transform.localPosition = finTr;
    }








}

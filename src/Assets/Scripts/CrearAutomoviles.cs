/*
 * Spawns cars that drive past the character and plays this object's sound when one comes close. If
 * crear is set at Start, two self-restarting coroutines run. One spawns cars 10 units behind the
 * character, the other spawns smaller mirrored cars 30 units ahead at z 20. Each coroutine waits 6
 * to 8 seconds between spawns. Every car is destroyed after 10 seconds. Update moves the live
 * cars, plays the sound once one is within 2 units of the character while the "sonidos" setting is
 * 1, and prunes destroyed cars from the two lists.
 */
using System.Collections;

[System.Serializable]
public class CrearAutomoviles : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject[] automoviles;
    public UnityEngine.GameObject personaje;
    public bool crear;
    /// <summary>
    /// The two lists hold spawned cars that Update still moves, one for forward traffic and one for
    /// oncoming traffic.
    /// </summary>
    UnityScript.Lang.Array autosCreados = new UnityScript.Lang.Array();
    UnityScript.Lang.Array autosCreadosContrarios = new UnityScript.Lang.Array();

    public virtual void Start()
    {
        if (crear == true)
        {
            StartCoroutine("crearAutomoviles");
            StartCoroutine("crearAutomovilesContrarios");
        }
    }

    public virtual void Update()
    {
        if (autosCreados.length != 0)
        {
            int i = 0; //Indice para Remove()
            // Iterates over a snapshot array, so removing from the live list inside the loop is
            // allowed.
            foreach (UnityEngine.GameObject o in (UnityEngine.GameObject[])autosCreados.ToBuiltin(typeof(UnityEngine.GameObject)))
            {
                if (o != null)
                {
                    // Forward cars move 20 units per second along their local x.
                    o.transform.Translate(new UnityEngine.Vector3(20, 0, 0) * UnityEngine.Time.deltaTime);
                    // Vector2.Distance ignores z, so the far z of the oncoming cars does not
                    // affect the 2-unit check.
                    float distancia = UnityEngine.Vector2.Distance(o.transform.position, personaje.transform.position);
                    if (distancia < 2)
                    {

                        // The isPlaying check keeps the sound from restarting every frame while a
                        // car stays close.
                        if (!(audio.isPlaying))
                        {
                            if(UnityEngine.PlayerPrefs.GetInt("sonidos")==1)
                                audio.Play();
                        }
                    }
                    // i is advanced only for live cars, so it stays equal to the entry's current
                    // index in the shrinking list. With [A, null, B]: A moves i to 1, the null is
                    // removed at 1, and B is then at index 1.
                    i++; //contador de indice
                }
                else //si o==null, removerlo del array
                {
                    // Destroyed objects compare equal to null, so cars removed by Destroy(car, 10)
                    // are dropped here.
                    autosCreados.RemoveAt(i);
                }
            }


            i = 0; //restableciento para el array de contrarios       
            foreach (UnityEngine.GameObject o in (UnityEngine.GameObject[])autosCreadosContrarios.ToBuiltin(typeof(UnityEngine.GameObject)))
            {
                if (o != null)
                {
                    // Oncoming cars crawl at 2 units per second toward negative local x.
                    o.transform.Translate(new UnityEngine.Vector3(-2, 0, 0) * UnityEngine.Time.deltaTime);
                    float distancia = UnityEngine.Vector2.Distance(o.transform.position, personaje.transform.position);
                    if (distancia < 2)
                    {

                        if (!(audio.isPlaying))
                        {
                            if(UnityEngine.PlayerPrefs.GetInt("sonidos")==1)
                                audio.Play();
                        }
                    }
                    i++; //contador de indice
                }
                else //si o==null, removerlo del array
                {
                    autosCreadosContrarios.RemoveAt(i);
                }
            }
        }
    }

    public virtual IEnumerator crearAutomoviles()
    {
        int vehiculo = UnityEngine.Random.Range(0, automoviles.Length); //Conseguir el indice en el array del vehiculo
        // Spawns 10 units left of the character and 0.8 above this object.
        UnityEngine.GameObject car = UnityEngine.Object.Instantiate(automoviles[vehiculo], new UnityEngine.Vector3(personaje.transform.position.x -10, transform.position.y + 0.8f, transform.position.z), UnityEngine.Quaternion.identity) as UnityEngine.GameObject; //Crear automovilem
        car.renderer.sortingLayerName = "background2";
        autosCreados[autosCreados.length] = car; //Agreagar el carro creado al array de automoviles;
        // The car is destroyed 10 seconds after spawning, whether or not it has passed the
        // character.
        UnityEngine.Object.Destroy(car, 10);

        int numeroRandom;
        // The integer overload excludes 9, so the delay is 6, 7 or 8 seconds.
        numeroRandom = UnityEngine.Random.Range(6, 9);

        yield return new UnityEngine.WaitForSeconds(numeroRandom);
        // Starting a new instance by name, instead of looping, keeps the chain running; each
        // instance ends after starting the next.
        StartCoroutine("crearAutomoviles");

    }
    
    public virtual IEnumerator crearAutomovilesContrarios()
    {
        int vehiculo = UnityEngine.Random.Range(0, automoviles.Length); //Conseguir el indice en el array del vehiculo
        UnityEngine.GameObject car = UnityEngine.Object.Instantiate(automoviles[vehiculo], new UnityEngine.Vector3(personaje.transform.position.x + 30, transform.position.y + 0.8f, transform.position.z), UnityEngine.Quaternion.identity) as UnityEngine.GameObject;
        car.renderer.sortingLayerName = "background2";
        // Shrinks the car to 80 percent, then negates x so the sprite faces the other way.
        car.transform.localScale = car.transform.localScale*0.8f;
		
		car.transform.localScale = new UnityEngine.Vector3(-car.transform.localScale.x,car.transform.localScale.y,car.transform.localScale.z);
		// Pushes the car to z 20 so it is drawn as farther back than the forward traffic.
		car.transform.position = new UnityEngine.Vector3(car.transform.position.x,car.transform.position.y,20);
        autosCreadosContrarios[autosCreadosContrarios.length] = car; //Agreagar el carro creado al array de automoviles;
        UnityEngine.Object.Destroy(car, 10);

        int numeroRandom = UnityEngine.Random.Range(6, 9);

        yield return new UnityEngine.WaitForSeconds(numeroRandom);
        StartCoroutine("crearAutomovilesContrarios");

    }

}

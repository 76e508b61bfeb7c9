/*
 * Drives a basic enemy that walks straight at the object tagged Player, dies when a bullet or the
 * hoe overlaps it or when magic is active, and jumps to a random spawn point when it touches the
 * borders. It reads and writes state on the gamemanager it finds at Start: kill counters, score,
 * the shared bullet-life counter and the health-drop flag. On death it unregisters from the
 * Spawner, drops experience and sometimes a health pickup, and leaves an explosion that is removed
 * after a delay.
 */
using UnityEngine;

public class Enemig1 : MonoBehaviour
{
    public gamemanager gamemanager;
    public float velocitatEnemic;
    public float cadaver;
    public GameObject Jugador;
    public GameObject Exp;
    public GameObject Healt;
    public Spawner spawner;
    public GameObject explosio;
    /// <summary>
    /// Each instance has its own latch, so every enemy adds the speed bonus once on its first
    /// Update past 10 kills, including enemies spawned after the threshold.
    /// </summary>
    bool velocidadIncrementada = false;
    int multiplicador = 1;
    void Start()
    {
        spawner = FindObjectOfType<Spawner>();
        Jugador = GameObject.FindGameObjectWithTag("Player");
        gamemanager = FindObjectOfType<gamemanager>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Jugador != null)
        {
            transform.position = Vector2.MoveTowards(transform.position, Jugador.transform.position, velocitatEnemic * Time.deltaTime);
        }
        if (gamemanager.mag)
        {
            mort();
        }
        // Incrementar velocidad al superar 10 enemigos muertos
        if (gamemanager.Enemigs1Morts >= 10 && !velocidadIncrementada)
        {
            velocitatEnemic += 0.5f; // Incrementar velocidad
            velocidadIncrementada = true; // Asegurarse de que solo se ejecute una vez
        }
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Bala")
        {
            gamemanager.BalaVida();
            if (gamemanager.balaMorir == true)
            {
                Destroy(collision.gameObject);
                gamemanager.balaMorir = false;
            }
            mort();
        }
        if (collision.gameObject.tag == "azada")
        {
            mort();
            gamemanager.AzadaVida();
        }
        if (collision.gameObject.tag == "Bordes")
        {
            // Random.Range with ints excludes the upper bound, so the index runs from 0 to
            // Length-1; puntsAparicio must hold at least one point.
            int indexPuntoAleatorio = Random.Range(0, spawner.puntsAparicio.Length);

            // Seleccionar el punto de aparición y posicionar al enemigo
            Transform puntoAparicion = spawner.puntsAparicio[indexPuntoAleatorio];
            transform.position = puntoAparicion.position;
        }
    }
    public void mort()
    {
        if (spawner != null)
        {
            spawner.EliminarEnemig(gameObject);
        }

        gamemanager.AumentarPuntuacion(5);
        gamemanager.Enemigs1Morts++;
        // gamemanager raises donarVida when Enemigs1Morts reaches donarVidaSumar. The first
        // Enemig1 to die afterwards clears it, so only one health pickup drops per threshold.
        if (gamemanager.donarVida == true)
        {
            gamemanager.donarVida = false;
            Instantiate(Healt, new Vector3(transform.position.x, transform.position.y, 35), transform.rotation);
            multiplicador++;
        }
        Instantiate(Exp, new Vector3(transform.position.x, transform.position.y, 40), transform.rotation);

        GameObject newExplosion = Instantiate(explosio, new Vector3(transform.position.x, transform.position.y, 50), transform.rotation);
        Destroy(newExplosion, cadaver);
        Destroy(gameObject);
    }
}

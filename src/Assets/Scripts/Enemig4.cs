/*
 * Drives the strongest enemy type: it walks toward the Player and switches on its Magic object
 * every frame. Bullets, the hoe and active magic all kill it. Its mort unregisters it through
 * EliminarEnemig4, scores 40 and adds to Enemigs3Morts, the same counter Enemig3 uses. It then
 * drops experience and an explosion that is removed after a delay. Touching the borders moves it
 * to a random spawn point.
 */
using UnityEngine;
using UnityEngine.UI;

public class Enemig4 : MonoBehaviour
{
    public gamemanager gamemanager;
    public float velocitatEnemic;
    public float cadaver;
    public GameObject Jugador;
    public GameObject Exp;
    public Spawner spawner;
    public GameObject explosio;
    public GameObject Magic;
    public float vidaActual;
    public float vidaMaxima;
    public GameObject barraVidaPrefab;
    private bool velocidadIncrementada;
    private GameObject barraVida;
    void Start()
    {
        // Start fills vidaActual from vidaMaxima, so vidaMaxima must be set on the prefab.
        vidaActual = vidaMaxima;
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
        Magic.SetActive(true);
        // The speed bonus depends on Enemigs3Morts, which both Enemig3 and Enemig4 deaths raise.
        // Past 30, each instance adds 0.4 once.
        if (gamemanager.Enemigs3Morts >= 30 && !velocidadIncrementada)
        {
            velocitatEnemic += 0.4f; // Incrementar velocidad
            velocidadIncrementada = true; // Asegurarse de que solo se ejecute una vez
        }
    }
    public void mort()
    {
        if (spawner != null)
        {
            spawner.EliminarEnemig4(gameObject);
        }
        gamemanager.AumentarPuntuacion(40);
        gamemanager.Enemigs3Morts++;
        Instantiate(Exp, new Vector3(transform.position.x, transform.position.y, 40), transform.rotation);
        GameObject newExplosion = Instantiate(explosio, new Vector3(transform.position.x, transform.position.y, 50), transform.rotation);
        Destroy(newExplosion, cadaver);
        Destroy(gameObject);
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
            // The enemy dies before the hoe is charged. When hoe lives reach zero, AzadaVida hides
            // the hoe and brings it back 3 seconds later.
            mort();
            gamemanager.AzadaVida();
        }
        if (collision.gameObject.tag == "Bordes")
        {
            int indexPuntoAleatorio = Random.Range(0, spawner.puntsAparicio.Length);

            // Seleccionar el punto de aparición y posicionar al enemigo
            Transform puntoAparicion = spawner.puntsAparicio[indexPuntoAleatorio];
            transform.position = puntoAparicion.position;
        }
    }
}

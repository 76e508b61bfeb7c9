/*
 * Drives a ranged enemy that walks toward the Player and fires a projectile at it every
 * tempsEntreDisparo seconds, counted from its own last shot. A bullet or hoe hit, or active magic,
 * calls mort. mort unregisters the enemy from the Spawner, scores 10 and adds to Enemigs2Morts. It
 * then drops two experience orbs side by side and destroys the enemy. Touching the borders
 * teleports it to a random Spawner point.
 */
using UnityEngine;

public class Enemig2 : MonoBehaviour
{
     public gamemanager gamemanager;
     public float velocitatEnemic;
     public float cadaver;
    private float Vidas;
    public GameObject Jugador;
    public GameObject Exp;
    public Spawner spawner;
    public GameObject explosio;
    public GameObject proyectilPrefab;
    public float tempsEntreDisparo = 4f;
    public float velocidadBala = 5f;
    private Transform jugador;
    private float tiempoUltimoDisparo;
    private bool disparIncrementat;

    void Start()
    {
        spawner = FindObjectOfType<Spawner>();
        Jugador = GameObject.FindGameObjectWithTag("Player");
        gamemanager = FindObjectOfType<gamemanager>();
        // Start needs an object tagged Player to exist, and Disparar aims at this cached
        // Transform.
        jugador = GameObject.FindGameObjectWithTag("Player").transform;
        // Starting the timer here delays the first shot by a full interval, which is 4 seconds
        // with the default.
        tiempoUltimoDisparo = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        // Once 20 enemies of this type are dead, each instance shortens its own interval once:
        // from 4 to 3.5 seconds with the default.
        if (gamemanager.Enemigs2Morts >= 20 && !disparIncrementat)
        {
            tempsEntreDisparo -= 0.5f; // Reducir el tiempo entre disparos
            disparIncrementat = true; // Asegurarse de que solo se ejecute una vez
        }
        if (Jugador != null)
        {
            transform.position = Vector2.MoveTowards(transform.position, Jugador.transform.position, velocitatEnemic * Time.deltaTime);
        }
        if (Time.time >= tiempoUltimoDisparo + tempsEntreDisparo)
        {
            Disparar();
            tiempoUltimoDisparo = Time.time;
        }
        if (gamemanager.mag)
        {
            mort();
        }
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Bala")
        {
            // BalaVida decrements a counter that all bullets share, and the bullet is destroyed
            // only when that counter runs out. With vidasBalaMes at 2, every second hit removes a
            // bullet.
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
            int indexPuntoAleatorio = Random.Range(0, spawner.puntsAparicio.Length);

            // Seleccionar el punto de aparición y posicionar al enemigo
            Transform puntoAparicion = spawner.puntsAparicio[indexPuntoAleatorio];
            transform.position = puntoAparicion.position;
        }
    }
    void Disparar()
    {
        if (jugador != null)
        {
            // Calcular la dirección hacia el jugador
            Vector3 direccion = (jugador.position - transform.position).normalized;

            // Crear la bala en la posición del enemigo
            GameObject bala = Instantiate(proyectilPrefab, transform.position, Quaternion.identity);

            // Configurar la velocidad de la bala
            Rigidbody2D rb = bala.GetComponent<Rigidbody2D>();
            // The direction has unit length, so velocidadBala alone sets the speed. A player 3
            // right and 4 up gives direction (0.6, 0.8) and, at speed 5, velocity (3, 4). The
            // prefab must carry a Rigidbody2D.
            rb.velocity = direccion * velocidadBala;
        }
    }
    public void mort()
     {
        if (spawner != null)
        {
            spawner.EliminarEnemig2(gameObject);
        }
        if (Vidas <= 0)
        {
            if (spawner != null)
            {
                spawner.EliminarEnemig(gameObject);
            }
            gamemanager.AumentarPuntuacion(10);
            gamemanager.Enemigs2Morts++;
            Instantiate(Exp, new Vector3(transform.position.x - 0.2f, transform.position.y, 40), transform.rotation);
            Instantiate(Exp, new Vector3(transform.position.x, transform.position.y, 40), transform.rotation);
            GameObject newExplosion = Instantiate(explosio, new Vector3(transform.position.x, transform.position.y, 50), transform.rotation);
            Destroy(newExplosion, cadaver);
            Destroy(gameObject);
        }
     }

}

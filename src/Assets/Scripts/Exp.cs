/*
 * Moves an experience orb straight toward the Player each frame. It goes 15 units per second while
 * magic is active and gamemanager.ExisPeVelocitat otherwise. On touching the Player it adds 50 to
 * gamemanager.Experiencia and destroys itself.
 */
using UnityEngine;

public class Exp : MonoBehaviour
{
    public GameObject Jugador;
    public float distanciaMaxima = 5f;  // Máxima distancia que puede estar del jugador
    public float velocidad = 2f;        // Velocidad a la que se acerca
    public gamemanager gamemanager;
    void Start()
    {
        Jugador = GameObject.FindGameObjectWithTag("Player");
        gamemanager = FindObjectOfType<gamemanager>();
    
    }

    // Update is called once per frame
    void Update()
    {
        if (gamemanager.mag)
        {
            velocidad = 15;
        }
        else
        {
            velocidad = gamemanager.ExisPeVelocitat;
        }
        // The Player is looked up by tag every frame; while none exists the orb stays still and
        // logs an error each frame.
        if (GameObject.FindGameObjectWithTag("Player"))
        {
            // Calcular la dirección hacia el jugador
            Vector3 direccion = (Jugador.transform.position - transform.position).normalized;
                if(gamemanager.mag == true)
            {
                transform.position += direccion * velocidad * Time.deltaTime;
            }
                else
            {
                transform.position += direccion* gamemanager.ExisPeVelocitat * Time.deltaTime;
            }
        }
        else
        {
            Debug.LogError("Player mort");
        }
    }
    private void OnCollisionStay2D(Collision2D collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            // With the starting experienciaMaxima of 100, two orbs fill the bar and trigger a
            // level-up.
            gamemanager.Experiencia += 50;
            Destroy(gameObject);
        }
    }
}

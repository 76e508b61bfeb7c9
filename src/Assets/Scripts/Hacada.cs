using UnityEngine;

public class Hacada : MonoBehaviour
{
    public GameObject jugador;
    public float velocidadGiro = 100f;       // Velocidad de giro sobre su propio eje
    public float distanciaAlrededor = 2f;    // Distancia entre el objeto y el jugador
    public float velocidadRotacion = 50f;    // Velocidad de rotación alrededor del jugador
    public Vector3 ejeRotacion = Vector3.up; // Eje sobre el que rotará al jugador
    public float alturaEncima = 2.5f;        // Altura por encima del jugador
    public gamemanager gamemanager;
    void Start()
    {
        gamemanager = FindObjectOfType<gamemanager>();
    }

    // Update is called once per frame
    void Update()
    {

        //Gira en su propio eje
        transform.Rotate(Vector3.forward * velocidadGiro * Time.deltaTime);

        // Orbitar alrededor del jugador sobre el eje Z
        Vector3 direccionDeRotacion = transform.position - jugador.transform.position;
        // Rotating the offset about Z keeps its current radius; at 50 degrees per second and 60
        // fps each frame turns about 0.83 degrees.
        Vector3 nuevaPosicion = Quaternion.Euler(0, 0, velocidadRotacion * Time.deltaTime) * direccionDeRotacion;
        transform.position = jugador.transform.position + nuevaPosicion;

        // TpAzada is a one-shot request: the hoe snaps alturaEncima above the player and then
        // orbits at that radius.
        if(gamemanager.TpAzada == true)
        {
            gamemanager.TpAzada = false;
            Vector3 posicionJugador = jugador.transform.position;
            transform.position = new Vector3(posicionJugador.x, posicionJugador.y + alturaEncima, posicionJugador.z);
        }
    }
}

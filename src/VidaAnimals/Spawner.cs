/*
 * Keeps three groups of enemies stocked. Each frame Update tops up a type only while its tracking
 * list is below its cap. The second type unlocks 30 seconds after Start, and the third only while
 * gamemanager.Enemig4Bool is set. Each spawn picks a random point, gives the new enemy a back
 * reference to this spawner and records it in the matching list. Enemies call the EliminarEnemig
 * methods to free their slot, which lets Update spawn a replacement.
 */
using System.Collections.Generic;
using UnityEngine;

public class Spawner : MonoBehaviour
{
    public GameObject Enemies;
    public GameObject Enemies2;
    public GameObject Enemies4;
    public float Enemig1Top = 10;
    public float Enemig2Top = 4;
    public float Enemig4Top = 1;
    public gamemanager gameManager;
    public float maxFrecuenciaGeneracion1 = 1f; // Máximo tiempo entre generaciones
    public float maxFrecuenciaGeneracion2 = 1f; // Máximo tiempo entre generaciones
    public float maxFrecuenciaGeneracion4 = 1f; // Máximo tiempo entre generaciones
    public List<GameObject> enemigosGenerados = new List<GameObject>();
    public List<GameObject> enemigosGenerados2 = new List<GameObject>();
    public List<GameObject> enemigosGenerados4 = new List<GameObject>();
    public Transform[] puntsAparicio; // Array de puntos de aparición

    /// <summary>
    /// Time.time at Start. The 30-second gate for the second type counts from here.
    /// </summary>
    private float tempsInici;
    /// <summary>
    /// Last spawn time per type. Because these start at zero, the first spawn can happen on the
    /// first frames.
    /// </summary>
    private float tiempoUltimaGeneracion1;
    private float tiempoUltimaGeneracion2;
    private float tiempoUltimaGeneracion4;

    private void Start()
    {
        gameManager = FindObjectOfType<gamemanager>();
        tempsInici = Time.time;
    }

    private void Update()
    {
        // The caps are floats compared with integer counts. With Enemig1Top at 10, spawning
        // happens at counts 0 to 9, so at most 10 are tracked.
        if (enemigosGenerados.Count < Enemig1Top)
        {
            GenerarEnemig1();
        }

        if (Time.time - tempsInici >= 30f && enemigosGenerados2.Count < Enemig2Top)
        {
            GenerarEnemig2();
        }

        if (gameManager.Enemig4Bool && enemigosGenerados4.Count < Enemig4Top)
        {
            GenerarEnemig4();
        }
    }

    void GenerarEnemig1()
    {
        // A new random threshold in [0, max] is drawn every frame, so spawn spacing is random.
        // With max 1, each frame 0.4 s after the last spawn passes with a chance of about 0.4, and
        // every frame passes once 1 s has elapsed.
        if (Time.time - tiempoUltimaGeneracion1 > Random.Range(0f, maxFrecuenciaGeneracion1))
        {
            // Integer Random.Range excludes its upper bound, so the index stays within the array.
            // The array needs at least one point.
            int puntoIndex = Random.Range(0, puntsAparicio.Length);
            Transform puntoAparicion = puntsAparicio[puntoIndex];

            GameObject enemigo1 = Instantiate(Enemies, puntoAparicion.position, puntoAparicion.rotation);

            Enemig1 spawnerEnemy = enemigo1.GetComponent<Enemig1>();
            if (spawnerEnemy != null)
            {
                spawnerEnemy.spawner = this;
            }

            // Clears any starting velocity. The prefab must have a Rigidbody2D.
            enemigo1.GetComponent<Rigidbody2D>().velocity = Vector2.zero;

            tiempoUltimaGeneracion1 = Time.time;

            enemigosGenerados.Add(enemigo1);
        }
    }

    void GenerarEnemig2()
    {
        if (Time.time - tiempoUltimaGeneracion2 > Random.Range(0f, maxFrecuenciaGeneracion2))
        {
            int puntoIndex = Random.Range(0, puntsAparicio.Length);
            Transform puntoAparicion = puntsAparicio[puntoIndex];

            GameObject enemigo2 = Instantiate(Enemies2, puntoAparicion.position, puntoAparicion.rotation);

            Enemig2 spawnerEnemy = enemigo2.GetComponent<Enemig2>();
            if (spawnerEnemy != null)
            {
                spawnerEnemy.spawner = this;
            }

            enemigo2.GetComponent<Rigidbody2D>().velocity = Vector2.zero;

            tiempoUltimaGeneracion2 = Time.time;

            enemigosGenerados2.Add(enemigo2);
        }
    }

    void GenerarEnemig4()
    {
        if (Time.time - tiempoUltimaGeneracion4 > Random.Range(0f, maxFrecuenciaGeneracion4))
        {
            int puntoIndex = Random.Range(0, puntsAparicio.Length);
            Transform puntoAparicion = puntsAparicio[puntoIndex];

            GameObject enemigo4 = Instantiate(Enemies4, puntoAparicion.position, puntoAparicion.rotation);

            Enemig4 spawnerEnemy = enemigo4.GetComponent<Enemig4>();
            if (spawnerEnemy != null)
            {
                spawnerEnemy.spawner = this;
            }

            enemigo4.GetComponent<Rigidbody2D>().velocity = Vector2.zero;

            tiempoUltimaGeneracion4 = Time.time;

            enemigosGenerados4.Add(enemigo4);
        }
    }

    /// <summary>
    /// Spawned enemies call this through the back reference. An object not in the list is ignored.
    /// </summary>
    public void EliminarEnemig(GameObject enemigo)
    {
        if (enemigosGenerados.Contains(enemigo))
        {
            enemigosGenerados.Remove(enemigo);
        }
    }

    public void EliminarEnemig2(GameObject enemigo)
    {
        if (enemigosGenerados2.Contains(enemigo))
        {
            enemigosGenerados2.Remove(enemigo);
        }
    }

    public void EliminarEnemig4(GameObject enemigo)
    {
        if (enemigosGenerados4.Contains(enemigo))
        {
            enemigosGenerados4.Remove(enemigo);
        }
    }
}

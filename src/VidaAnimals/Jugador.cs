/*
 * Drives the player in a 2D scene. Each frame it moves from the input axes, watches the shared
 * gamemanager for death, and fires at the nearest enemy on a timer while gamemanager.dispararAprop
 * is set. Damage arrives through the 2D collision and trigger callbacks, which pass it to
 * gamemanager.ModificarVida under one shared cooldown. Start must run first, because it finds the
 * gamemanager and Animator that every other method uses.
 */
using UnityEngine;

public class Jugador : MonoBehaviour
{
    public float tempsDeRecarrega = 2f; // Temps de recàrrega per disparar
    public float tempsDeRecarrega1 = 0.1f;
    public float tempsDeRecarregaBala = 0.1f;
    public gamemanager gamemanager;
    public float velocitat;
    public float velocitatDispar;
    public GameObject prefabBala;
    public GameObject aniMort;
    public float DanyEnemig1;
    public float DanyEnemig2Bala;

    private float tempsComptat; // Temps comptado per a disparar fins a ser més petit o igual al temps de recàrrega

    /// <summary>
    /// Time.time of the last damage taken. Enemy contact and enemy bullets both use it, so both
    /// obey one tempsDeRecarrega1 window.
    /// </summary>
    private float tempsComptat1;

    private bool jaMort = false;

    private Animator AnimatorController;
    public bool movimientoBloqueado = false;

    void Start()
    {
        gamemanager = FindObjectOfType<gamemanager>();
        AnimatorController = GetComponent<Animator>();

        this.gamemanager.ModificarVida(100);

    }

    void Update()
    {

        // While movement is blocked, the death check and shooting are skipped too, not just
        // movement.
        if (movimientoBloqueado==false)
        {
            Moure();
            if (gamemanager.JugadorMort && jaMort == false)
            {
                jaMort = true;
                // Destroy is deferred to the end of the frame, so transform can still be read by
                // the Instantiate below.
                Destroy(gameObject);
                Instantiate(aniMort, transform.position, transform.rotation);

            }

            if (gamemanager.dispararAprop)
            {
                // The reload timer only advances while dispararAprop is true. With
                // tempsDeRecarrega 2 at 60 fps, a shot comes about every 120 frames.
                tempsComptat += Time.deltaTime;

                if (tempsComptat >= tempsDeRecarrega)
                {
                    tempsComptat = 0; // Reiniciar el comptador de temps de recàrrega

                    Disparar();

                    // This runs after every reload, even when Disparar found no target.
                    gamemanager.vidasBala = gamemanager.vidasBalaMes;
                }
            }
        }
        
    }

   
    private void Moure()
    {
        float horizontal = Input.GetAxis("Horizontal");
        float vertical = Input.GetAxis("Vertical");

        if (horizontal != 0 || vertical != 0)
        {
            AnimatorController.SetBool("isRunning", true);
        }
        else 
        { 
            AnimatorController.SetBool("isRunning", false); 
        }

        // The axes give -1 to 1, so with velocitat 5 and a 0.02 s frame a full right press moves
        // 0.1 units along the object's local axes.
        Vector3 movement = new Vector3(horizontal, vertical, 0) * velocitat * Time.deltaTime;
        transform.Translate(movement);
    }

    private void Disparar()
    {

        GameObject enemigMesProper = TrobarEnemicMesProperAmbTag("Enemig");
        if (enemigMesProper != null)
        {
            Vector3 direccio = enemigMesProper.transform.position - transform.position;
            direccio.Normalize();

            GameObject bala = Instantiate(prefabBala, transform.position, Quaternion.identity);
            Rigidbody2D rb = bala.GetComponent<Rigidbody2D>();
            rb.velocity = direccio * velocitatDispar;
        }
    }

    GameObject TrobarEnemicMesProperAmbTag(string etiqueta)
    {
       
        // Returns null when no object has the tag. The strict comparison keeps the first of
        // several equally close enemies.
        GameObject[] enemics = GameObject.FindGameObjectsWithTag(etiqueta);
        if (enemics.Length == 0)
        {
            return null;
        }

        GameObject enemicMesProper = enemics[0];
        float distanciaMinima = Vector3.Distance(transform.position, enemicMesProper.transform.position);

        foreach (GameObject enemic in enemics)
        {
            float distancia = Vector3.Distance(transform.position, enemic.transform.position);
            if (distancia < distanciaMinima)
            {
                enemicMesProper = enemic;
                distanciaMinima = distancia;
            }
        }

        return enemicMesProper;
    }

    void OnCollisionStay2D(Collision2D collision)
    {
        //Enemic
        if (collision.gameObject.tag == "Enemig")
        {
            // With tempsDeRecarrega1 at 0.1, staying in contact applies DanyEnemig1 at most ten
            // times a second.
            if (Time.time - tempsComptat1 >= tempsDeRecarrega1)
            {
                tempsComptat1 = Time.time; // Reinicia el temps comptat

                gamemanager.ModificarVida(DanyEnemig1);
            }
        }

    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "BalaEnemiga")
        {
            if (Time.time - tempsComptat1 >= tempsDeRecarrega1)
            {
                tempsComptat1 = Time.time; // Reinicia el temps comptat

                gamemanager.ModificarVida(DanyEnemig2Bala);
            }

            // The bullet is destroyed even when the cooldown blocks its damage.
            Destroy(collision.gameObject);
        }

    }

}

using UnityEngine;

public class Healt : MonoBehaviour
{
    public gamemanager gamemanager;
    // Start is called before the first frame update
    void Start()
    {
        gamemanager = FindObjectOfType<gamemanager>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player") 
        {
           
            // Sets health to a fixed 1000 rather than adding to it, regardless of vidaMaxima.
            gamemanager.vidaActual = 1000f;
            Destroy(gameObject);
        }
    }
}

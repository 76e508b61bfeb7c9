/*
 * A pickup: when the player collides with it, it sets gamemanager.mag and destroys itself.
 */
using UnityEngine;

public class mag : MonoBehaviour
{

    public gamemanager gamemanager;

    private void Start()
    {
        gamemanager = FindObjectOfType<gamemanager>();
    }

    private void Update()
    {
        
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            gamemanager.mag = true;
            Destroy(gameObject);

        }
    }

}

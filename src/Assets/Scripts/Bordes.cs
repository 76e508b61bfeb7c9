using UnityEngine;

public class Bordes : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Bullets from either side that touch the border are destroyed here, so shots leaving the play
    /// area do not pile up.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Bala" || collision.gameObject.tag == "BalaEnemiga")
        {
            Destroy(collision.gameObject);
        }
       
    }
    void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "EnemigP")
        {
            Destroy(collision.gameObject);
        }
    }
}

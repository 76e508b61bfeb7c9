using UnityEngine;

public class Magic : MonoBehaviour
{
    public GameObject prefabEsquelet;
    public Vector3 offset;  // Offset respecto al objetivo
    public float smoothSpeed = 0.125f;  // Velocidad de suavizado
    public string playerTag = "Player";  // Etiqueta del jugador

    private GameObject target;  // Referencia al objetivo a seguir

    void Start()
    {
        

    }

    void Update()
    {
        // Buscar el objetivo por su etiqueta
        target = GameObject.FindGameObjectWithTag(playerTag);
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Tumba")
        {
            // Replaces the Tumba with prefabEsquelet at the same position.
            Instantiate(prefabEsquelet, collision.gameObject.transform.position, Quaternion.identity);
            Destroy(collision.gameObject);
        }
        
    }
    void LateUpdate()
    {
        if (target != null)
        {
            // Calcular la posición deseada
            Vector3 desiredPosition = target.transform.position + offset;

            // Moverse suavemente hacia la posición deseada
            Vector3 smoothedPosition = Vector3.Lerp(transform.position, desiredPosition, smoothSpeed * Time.deltaTime);
            transform.position = smoothedPosition;
        }
    }
}

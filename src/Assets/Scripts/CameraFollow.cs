using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public Transform target; // El jugador
    public Vector3 offset;   // Distancia de la cámara respecto al jugador
    public float smoothSpeed = 0.125f; // Suavizado del movimiento

    /// <summary>
    /// Runs in LateUpdate so the target has already moved this frame. The lerp factor is
    /// smoothSpeed * deltaTime, e.g. 0.125 * 0.016 ≈ 0.002 per frame.
    /// </summary>
    void LateUpdate()
    {
        if (target != null)
        {
            // Calcular la posición deseada de la cámara
            Vector3 desiredPosition = target.position + offset;

            // Interpolar suavemente entre la posición actual y la deseada
            Vector3 smoothedPosition = Vector3.Lerp(transform.position, desiredPosition, smoothSpeed * Time.deltaTime);

            // Aplicar la nueva posición a la cámara
            transform.position = smoothedPosition;
        }
    }
}

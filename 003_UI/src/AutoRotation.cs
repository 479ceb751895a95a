/*
 * Spins the object about its local Z axis by _rotation degrees per second, scaled by frame time,
 * so a negative value spins the other way.
 */
using UnityEngine;

public class AutoRotation : MonoBehaviour
{
    [SerializeField] private float _rotation = 0;

    private void Update()
    {
        float rotation = Time.deltaTime * _rotation;
        Vector3 currentRotation = transform.localRotation.eulerAngles;
        Vector3 nextRotation = new Vector3(currentRotation.x, currentRotation.y, currentRotation.z + rotation);
        transform.localRotation = Quaternion.Euler(nextRotation);
    }

}

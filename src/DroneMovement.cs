using UnityEngine;

/// <summary>
/// Moves the drone from the input axes: "Horizontal" along x, "Altitude" along y and "Vertical"
/// along z. GameHandler switches it off while paused and once the mission ends.
/// </summary>
public class DroneMovement : MonoBehaviour
{
    public float speed = 10f;

    void Update()
    {
        if (!GameHandler.isDroneStop)
        {
            transform.position += new Vector3(Input.GetAxis("Horizontal"), Input.GetAxis("Altitude"), Input.GetAxis("Vertical")) * speed * Time.deltaTime;
        }
    }
}

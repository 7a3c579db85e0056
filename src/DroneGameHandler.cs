using UnityEngine;

/// <summary>
/// Holds the drone's health, which GameHandler.LevelComplete turns into part of the reward. The
/// field is static and outlives the scene, so Start refills it for each mission.
/// </summary>
public class DroneGameHandler : MonoBehaviour
{
    public static float health_counter;

    void Start()
    {
        health_counter = 100;
    }

    // Each crash costs 10 health, down to 0.
    void OnCollisionEnter(Collision collision)
    {
        health_counter -= 10;
        if (health_counter < 0)
        {
            health_counter = 0;
        }
    }
}

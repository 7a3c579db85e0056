using UnityEngine;

/// <summary>
/// Base of the per-level scripts on each drone. GameHandler enables the one for the chosen level;
/// entering the trigger named "Goal" plus the stored level (for example "Goal5") completes it.
/// Unity sends trigger messages to disabled scripts too, so enabled is checked here.
/// </summary>
public class LevelGoal : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (enabled && !GameHandler.isDroneStop && other.gameObject.name == "Goal" + PlayerPrefs.GetInt("level"))
        {
            GameHandler._gameHandler.StartCoroutine(GameHandler._gameHandler.LevelComplete());
        }
    }
}

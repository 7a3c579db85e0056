using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Sits in the Loading scene. Every exit sets isGameplay before loading it, so the scene opens the
/// gameplay scene when it is true and the menu otherwise.
/// </summary>
public class loadingScript : MonoBehaviour
{
    public static bool isGameplay;

    void Start()
    {
        if (isGameplay)
        {
            SceneManager.LoadScene("Gameplay");
        }
        else
        {
            SceneManager.LoadScene("Menu");
        }
    }
}

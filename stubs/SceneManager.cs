// Stand-in for Unity's scene loading, written for this project. The scene loads on the next frame:
// its objects replace the loaded ones and the host's builder for that scene (Engine.Scenes) runs.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.pendingScene = sceneName;
        }
    }
}

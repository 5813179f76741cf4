// Stand-in for the Unity engine: scene loading. The load takes effect at the end of the frame.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static string activeSceneName = "";

        public static void LoadScene(string sceneName) { PlayerLoop.sceneToLoad = sceneName; }
    }
}

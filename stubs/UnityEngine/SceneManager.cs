// Stand-in for the Unity engine's SceneManager. There are no scene files: a load makes the named
// scene the active one and is logged; the objects already made stay.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static Scene activeScene;

        public static void LoadSceneAsync(string sceneName)
        {
            activeScene = new Scene { name = sceneName };
            Debug.Log("LoadScene " + sceneName);
        }

        public static Scene GetActiveScene() => activeScene;
    }
}

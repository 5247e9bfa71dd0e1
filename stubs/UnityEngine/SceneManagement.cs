// Stand-in for the Unity engine (namespace UnityEngine.SceneManagement): no scene is loaded; the
// scene asked for is remembered so that a caller can tell.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        private static Scene active;

        public static void LoadScene(string sceneName) => active.name = sceneName;

        public static Scene GetActiveScene() => active;
    }
}

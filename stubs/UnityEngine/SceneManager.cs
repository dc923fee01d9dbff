// Stand-in for the Unity engine's scene management: a scene is a name, and loading one ends the
// objects of the scene before.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static string active = "";

        public static void LoadScene(string sceneName)
        {
            Host.Unload();
            active = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = active };
        }
    }
}

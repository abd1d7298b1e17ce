// Stand-in for Unity's UnityEngine.SceneManagement; not Unity's code. Scenes are not loaded from files:
// loading one empties the scene before and makes it the active one, and the host builds what it holds.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        // The stand-in's own: the scenes in the build, in order, which the host sets.
        public static string[] scenesInBuild = new string[0];
        static Scene active;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName) => LoadScene(System.Array.IndexOf(scenesInBuild, sceneName));

        public static void LoadScene(int sceneBuildIndex)
        {
            string name = scenesInBuild[sceneBuildIndex];
            foreach (GameObject g in GameObject.all.ToArray()) Object.Destroy(g);
            active = new Scene { name = name, buildIndex = sceneBuildIndex };
        }
    }
}

// Stand-in for the Unity engine's scene loading: not the engine. Scenes are not written here, so
// loading one clears the scene and names it; the start or a test builds what it holds.
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static string active = "";

        public static Scene GetActiveScene() => new() { name = active };

        /// <summary>Every object not kept by DontDestroyOnLoad is destroyed.</summary>
        public static void LoadScene(string sceneName)
        {
            foreach (var g in Engine.objects.Where(g => g.transform.parent is null && !g.kept && !g.prefab).ToList()) Engine.DestroyNow(g);
            active = sceneName;
        }
    }
}

// Stand-in for the Unity engine's UI and scene modules.
namespace UnityEngine.UI { public class Text : Component { public string text; } }

namespace UnityEngine.SceneManagement
{
    public record struct Scene(string name, int buildIndex);

    public static class SceneManager
    {
        static Scene active;
        public static Scene GetActiveScene() => active;
        public static void LoadScene(int sceneBuildIndex) => Load(new(null, sceneBuildIndex));
        public static void LoadScene(string sceneName) => Load(new(sceneName, -1));

        /// <summary>
        /// Clears everything at once and loads nothing; Unity loads the scene's objects next frame.
        /// </summary>
        static void Load(Scene scene)
        {
            active = scene;
            Engine.Scene.Clear();
        }
    }
}

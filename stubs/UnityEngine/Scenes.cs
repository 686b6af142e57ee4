// Stand-in for the Unity engine: UI text and scene loading. Scene contents are not written, so loading only names the active scene.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static Scene active;

        public static void LoadScene(string sceneName) { active = new Scene { name = sceneName }; }

        public static Scene GetActiveScene() { return active; }
    }
}

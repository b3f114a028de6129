// Stand-in for the Unity engine's UI components (UnityEngine.UI) and the SceneManagement namespace,
// which FaceBookPage names and calls nothing from. Not Unity: only what the game's scripts use.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Text : Behaviour
    {
        public string text = "";
        public int fontSize;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}

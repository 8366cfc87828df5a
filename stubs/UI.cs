// Stand-in for the Unity engine's UI (UnityEngine.UI): not the engine, only the state that the
// game's scripts read and write.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        public Color color = new(1, 1, 1);
    }

    public class Button : MonoBehaviour { }

    public class Toggle : MonoBehaviour
    {
        public bool isOn;
    }

    public class InputField : MonoBehaviour
    {
        public string text = "";
    }
}

// Stand-in for the engine's UI package (UnityEngine.UI: Text, Image, InputField), TextMeshPro
// (TMPro.TextMeshPro) and UnityEngine.Events: they hold what is set.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;
        public bool raycastTarget = true;
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }
}

namespace TMPro
{
    public class TextMeshPro : UnityEngine.Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}

// Stand-in for the Unity engine's sound, animation, light (URP's Light2D), text (TextMesh Pro's TMP_Text) and pointer types.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1f;

        public void Play() => System.Console.WriteLine("(sound) " + clip.name + " " + volume);
    }

    public class Animator : Component
    {
        public float speed = 1f;
    }
}

namespace UnityEngine.Rendering.Universal
{
    public class Light2D : Component
    {
        public float intensity = 1f;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }
}

namespace TMPro
{
    // A change of text prints "[<object>] <text>": that is the screen.
    public class TMP_Text : UnityEngine.Component
    {
        string shown = "";
        public UnityEngine.Color faceColor;
        public float fontSize;

        public string text
        {
            get => shown;
            set
            {
                if (value != shown) System.Console.WriteLine("[" + gameObject.name + "] " + value);
                shown = value;
            }
        }

        public void SetText(string text) => this.text = text;
    }
}

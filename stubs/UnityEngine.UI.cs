// Stand-in for Unity's UI components (UnityEngine.UI): only what the scripts read and write.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        float fill;

        // As in Unity, the fill is clamped to the 0 to 1 range.
        public float fillAmount
        {
            get => fill;
            set => fill = Math.Clamp(value, 0f, 1f);
        }
    }

    public class Text : Component
    {
        public string text;
    }
}

// Stand-in for the Unity engine's UI components (not rebuilt, nothing is drawn): Image keeps its
// fillAmount between 0 and 1 as Unity does; Text and InputField are types only.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1f;

        public float fillAmount
        {
            get => fill;
            set => fill = System.Math.Clamp(value, 0f, 1f);
        }
    }

    public class Text : Behaviour
    {
    }

    public class InputField : Behaviour
    {
    }
}

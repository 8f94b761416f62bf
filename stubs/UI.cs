// Stand-in for Unity's UI components (UnityEngine.UI): Text, Image and Slider hold their values;
// nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(0, 0, 0);
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;
    }

    public class Slider : Behaviour
    {
        float min, max = 1, current;

        public float minValue { get { return min; } set { min = value; this.value = current; } }
        public float maxValue { get { return max; } set { max = value; this.value = current; } }
        public float value { get { return current; } set { current = Mathf.Clamp(value, min, max); } }
    }
}

// Stand-in for the Unity engine's UI widgets: Image, Text and Slider, holding what the game sets.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
        public Sprite sprite;

        public bool IsActive()
        {
            return enabled && gameObject.activeInHierarchy;
        }

        public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha)
        {
            color = targetColor;
        }
    }

    public class Text : Behaviour
    {
        public string text = string.Empty;
    }

    // The value is kept between minValue and maxValue.
    public class Slider : Behaviour
    {
        float min, max = 1, current;

        public float minValue
        {
            get { return min; }
            set { min = value; this.value = current; }
        }

        public float maxValue
        {
            get { return max; }
            set { max = value; this.value = current; }
        }

        public float value
        {
            get { return current; }
            set { current = Mathf.Clamp(value, min, max); }
        }
    }
}

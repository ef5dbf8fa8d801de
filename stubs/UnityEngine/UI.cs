// Stand-in for the Unity engine's UI and scene loading: the values the scripts read and write.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
    }

    public class Image : Behaviour
    {
        public Sprite overrideSprite;
        public Color color = new Color(1, 1, 1);
    }

    /// <summary>
    /// Keeps value inside [minValue, maxValue], also when the limits change.
    /// </summary>
    public class Slider : Behaviour
    {
        float min, max = 1, current;

        public float minValue { get { return min; } set { min = value; this.value = current; } }
        public float maxValue { get { return max; } set { max = value; this.value = current; } }
        public float value { get { return current; } set { current = Math.Max(min, Math.Min(max, value)); } }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Replaces the scene's objects with the ones the host sets up for that name (Host.Scenes).
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Host.Load(sceneName);
        }
    }
}

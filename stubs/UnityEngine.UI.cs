// Stand-in for Unity's UI module (UnityEngine.UI): texts and images that hold what a script sets on
// them; nothing is drawn.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
    }
}

// Stand-in for the Unity engine (namespace UnityEngine.UI): only the members that the project's
// code calls; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class RawImage : Behaviour
    {
        public Rect uvRect = new Rect(0, 0, 1, 1);
    }

    public class GridLayoutGroup : Behaviour
    {
        public RectOffset padding = new RectOffset();
    }
}

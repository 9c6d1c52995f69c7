// Stand-in for the Unity engine's UI components (nothing is drawn) and its EventSystems namespace.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Toggle : Behaviour
    {
        public bool isOn = true;
    }

    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1);
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour { }
}

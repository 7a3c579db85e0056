// Stand-in for Unity's UI components (UnityEngine.UI), written for this project; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}

// Stand-in for the event-system namespace that ShareImage imports and does not use; C# needs a type
// in it for the namespace to exist.
namespace UnityEngine.EventSystems
{
    class EventSystem
    {
    }
}

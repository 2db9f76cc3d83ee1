// Headless stand-in of the Unity engine: UnityEngine.EventSystems (the event data handed to handlers).
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        public GameObject selectedObject { get; set; }
        public bool used { get; private set; }
        public void Use() { used = true; }
    }
}

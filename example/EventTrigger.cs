using UnityEngine;
using UnityEngine.Events;

// What a scene's event trigger sends to the game when the pointer enters, leaves or clicks an object.
public class EventTrigger : MonoBehaviour
{
    public UnityEvent PointerEnter = new UnityEvent();
    public UnityEvent PointerExit = new UnityEvent();
    public UnityEvent PointerClick = new UnityEvent();
}

// Stand-in for Unity's UI (UnityEngine.UI) and EventSystems: the widgets hold what is set on them
// (texts, sprites, colours, interactable), Button.onClick runs its listeners, and the pointer
// handler interfaces are what the player's drag, press and release call. Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<Action> listeners = new List<Action>();
        public void AddListener(Action a) { listeners.Add(a); }
        public void Invoke() { foreach (Action a in listeners.ToArray()) a(); }

        /// <summary>Instantiate's copy: a listener on a copied object calls the copy.</summary>
        internal UnityEvent Copy(Func<object, object> remap)
        {
            var copy = (UnityEvent)Activator.CreateInstance(GetType());
            foreach (Action a in listeners)
            {
                object target = remap(a.Target);
                copy.listeners.Add(target == a.Target ? a : (Action)Delegate.CreateDelegate(typeof(Action), target, a.Method));
            }
            return copy;
        }
    }
}

namespace UnityEngine
{
    public static class RectTransformUtility
    {
        /// <summary>On an overlay canvas a screen point is the world point on the rectangle's plane.</summary>
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = new Vector3(screenPoint.x, screenPoint.y, rect != null ? rect.position.z : 0f);
            return rect != null;
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class UIBehaviour : MonoBehaviour { }

    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
    }
    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public string text = "";
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Filled }
        public Sprite sprite;
        public float fillAmount = 1f;
        public Type type;
    }
    public class RawImage : MaskableGraphic
    {
        public Texture texture;
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        /// <summary>A click: runs the listeners when the button can be pressed.</summary>
        public void Press() { if (interactable && isActiveAndEnabled) onClick.Invoke(); }
    }

    public class InputField : Selectable
    {
        string textValue = "";
        public Text textComponent;
        public string text
        {
            get { return textValue; }
            set { textValue = value ?? ""; if (textComponent != null) textComponent.text = textValue; }
        }
    }

    public class LayoutElement : UIBehaviour
    {
        public float minWidth = -1, minHeight = -1, flexibleWidth = -1, flexibleHeight = -1;
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) { }
        public Vector2 position;
        public Vector2 delta;
        public Vector2 pressPosition;
        public GameObject pointerDrag;
        public GameObject pointerPress;
        public GameObject pointerEnter;
        public bool dragging;
        public Camera pressEventCamera;
    }

    public class EventSystem : MonoBehaviour { }

    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Only imported by the scripts; the scene calls they make go through Application.</summary>
    public static class SceneManager
    {
    }
}

namespace UnityEngine.CrossPlatformInput
{
    /// <summary>Only imported by the scripts.</summary>
    public static class CrossPlatformInputManager
    {
    }
}

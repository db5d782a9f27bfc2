// Stand-in of the Unity engine: UnityEngine.UI (Text, Image, Button, Scrollbar, InputField, Outline), state only.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
    }

    public class Text : Graphic
    {
        private string textValue = "";

        // Unity keeps "" for null.
        public virtual string text
        {
            get { return textValue; }
            set { textValue = value ?? ""; }
        }
    }

    public class Image : Graphic
    {
        private float fill = 1f;

        public Sprite sprite { get; set; }

        public float fillAmount
        {
            get { return fill; }
            set { fill = Mathf.Clamp01(value); }
        }
    }

    public class Selectable : MonoBehaviour
    {
        private Image imageValue;

        public bool interactable { get; set; } = true;

        public Image image
        {
            get { return imageValue ?? GetComponent<Image>(); }
            set { imageValue = value; }
        }
    }

    public class Button : Selectable
    {
    }

    public class Scrollbar : Selectable
    {
        private float valueField;

        public float value
        {
            get { return valueField; }
            set { valueField = Mathf.Clamp01(value); }
        }
    }

    // The typed text shows in textComponent; the placeholder shows only while the text is empty.
    public class InputField : Selectable
    {
        private string textValue = "";

        public Text textComponent { get; set; }
        public Graphic placeholder { get; set; }

        public string text
        {
            get { return textValue; }
            set
            {
                textValue = value ?? "";
                if (textComponent != null)
                {
                    textComponent.text = textValue;
                }
                if (placeholder != null)
                {
                    placeholder.enabled = textValue.Length == 0;
                }
            }
        }
    }

    public class Shadow : MonoBehaviour
    {
        public Vector2 effectDistance { get; set; } = new Vector2(1f, -1f);
    }

    public class Outline : Shadow
    {
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public Vector2 pressPosition { get; set; }
    }

    public interface IEventSystemHandler
    {
    }

    public interface IBeginDragHandler : IEventSystemHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler : IEventSystemHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }
}

// Stand-in of the Unity engine: UnityEngine.UI (Text, Image, Button, Scrollbar, InputField, Outline), state only.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
    }

    public class MaskableGraphic : Graphic
    {
    }

    public class Text : MaskableGraphic
    {
        private string textValue = "";

        // Unity keeps "" for null.
        public virtual string text
        {
            get { return textValue; }
            set { textValue = value ?? ""; }
        }

        public int fontSize { get; set; } = 14;
    }

    public class Image : MaskableGraphic
    {
        public enum Type
        {
            Simple,
            Sliced,
            Tiled,
            Filled
        }

        private float fill = 1f;

        public Sprite sprite { get; set; }
        public Type type { get; set; }

        public float fillAmount
        {
            get { return fill; }
            set { fill = Mathf.Clamp01(value); }
        }
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
        public Graphic targetGraphic { get; set; }

        public Image image
        {
            get { return (targetGraphic as Image) ?? GetComponent<Image>(); }
            set { targetGraphic = value; }
        }
    }

    public class Button : Selectable
    {
    }

    public class Scrollbar : Selectable
    {
        private float valueField;
        private float sizeField = 0.2f;

        public float value
        {
            get { return valueField; }
            set { valueField = Mathf.Clamp01(value); }
        }

        public float size
        {
            get { return sizeField; }
            set { sizeField = Mathf.Clamp01(value); }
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

    public class BaseMeshEffect : UIBehaviour
    {
    }

    public class Shadow : BaseMeshEffect
    {
        public Color effectColor { get; set; } = new Color(0f, 0f, 0f, 0.5f);
        public Vector2 effectDistance { get; set; } = new Vector2(1f, -1f);
    }

    public class Outline : Shadow
    {
    }
}

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
    }

    public class BaseEventData
    {
    }

    public class PointerEventData : BaseEventData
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

// Stand-in of the Unity engine: Sprite, SpriteRenderer, MaterialPropertyBlock, AudioSource and BoxCollider2D
// (state only: nothing is drawn, played or collided).
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        // A blank sprite with a name (the host's placeholder for the game's art).
        public static Sprite Create(string name)
        {
            return new Sprite { name = name };
        }
    }

    public sealed class MaterialPropertyBlock
    {
        internal Dictionary<string, object> values = new Dictionary<string, object>();

        public void SetFloat(string name, float value)
        {
            values[name] = value;
        }

        public void SetColor(string name, Color value)
        {
            values[name] = value;
        }
    }

    public class Renderer : Component
    {
        private Dictionary<string, object> properties = new Dictionary<string, object>();

        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";

        public void GetPropertyBlock(MaterialPropertyBlock properties)
        {
            properties.values = new Dictionary<string, object>(this.properties);
        }

        public void SetPropertyBlock(MaterialPropertyBlock properties)
        {
            this.properties = properties == null
                ? new Dictionary<string, object>()
                : new Dictionary<string, object>(properties.values);
        }
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public sealed class AudioSource : Behaviour
    {
        private float volumeValue = 1f;

        public float volume
        {
            get { return volumeValue; }
            set { volumeValue = Mathf.Clamp01(value); }
        }

        /// <summary>
        /// The body is empty, so nothing starts here, unlike Unity, where Play starts the source's
        /// clip and Stop halts it. As a result, AudioControl.ResetAudio changes no state in this
        /// stub.
        /// </summary>
        public void Play()
        {
        }

        public void Stop()
        {
        }
    }

    public sealed class BoxCollider2D : Behaviour
    {
    }
}

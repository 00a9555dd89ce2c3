// Stand-in for the Unity engine, written for this project: physics, rendering, animation, sound and
// UI components, holding their state plainly; art and sound are blank placeholders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 position
        {
            get => transform.position;
            set => transform.position = value;
        }

        /// <summary>
        /// Moves at once here; Unity's MovePosition moves the body during the next physics step.
        /// </summary>
        public void MovePosition(Vector2 position)
        {
            this.position = position;
        }
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(Collider2D other)
        {
            Vector3 d = transform.position - other.transform.position;
            return Mathf.Abs(d.x) < (size.x + other.size.x) / 2 && Mathf.Abs(d.y) < (size.y + other.size.y) / 2;
        }
    }

    public class SpriteRenderer : Component
    {
        public bool flipX;
        public bool flipY;
        public Color color = new Color(1, 1, 1, 1);
        public int sortingOrder;
        public Sprite sprite;
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Animator : Component
    {
        private readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }

        public bool GetBool(string name) => parameters.TryGetValue(name, out bool value) && value;

        /// <summary>
        /// Stays true for good, unlike Unity, which clears a trigger once a transition consumes it.
        /// </summary>
        public void SetTrigger(string name)
        {
            parameters[name] = true;
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying never turns false again here, whereas Unity clears it when a non-looping
            // clip ends.
            isPlaying = clip != null;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute(int minLines, int maxLines)
        {
        }
    }
}

namespace UnityEngine.Tilemaps
{
    public class TilemapCollider2D : Collider2D
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Slider : Component
    {
        public float minValue;
        private float max = 1;
        private float current;

        public float maxValue
        {
            get => max;
            set
            {
                max = value;
                this.value = current;
            }
        }

        /** Kept between minValue and maxValue. */
        public float value
        {
            get => current;
            set => current = Math.Max(minValue, Math.Min(max, value));
        }

        public float normalizedValue => max == minValue ? 0 : (current - minValue) / (max - minValue);
    }
}

// Stand-in for the Unity engine: colliders, bodies, sprites, audio and UI parts.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1); // host: a box centred on the transform
        public bool isTrigger; // host

        internal bool Overlaps(Collider2D other)
        {
            Vector3 d = transform.position - other.transform.position;
            return Math.Abs(d.x) < (size.x + other.size.x) / 2 && Math.Abs(d.y) < (size.y + other.size.y) / 2;
        }

        internal float Distance(Vector2 point)
        {
            Vector3 d = transform.position - point;
            float dx = Math.Max(Math.Abs(d.x) - size.x / 2, 0), dy = Math.Max(Math.Abs(d.y) - size.y / 2, 0);
            return (float)Math.Sqrt(dx * dx + dy * dy);
        }
    }

    public class Collision2D
    {
        public Collider2D collider;
    }

    // No gravity and no collision response: the body only moves by its velocity.
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public void AddForce(Vector2 force) => velocity = new Vector2(velocity.x + force.x * Time.deltaTime, velocity.y + force.y * Time.deltaTime);
    }

    public static class Physics2D
    {
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
            GameObject.All<Collider2D>().FirstOrDefault(c => (layerMask & 1 << c.gameObject.layer) != 0 && c.Distance(point) <= radius);
    }

    public class SpriteRenderer : Component
    {
        public bool flipX;
    }

    public class CanvasGroup : Component
    {
        float value = 1;
        public bool interactable = true;

        public float alpha
        {
            get => value;
            set => this.value = Math.Clamp(value, 0, 1);
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        /// <summary>
        /// Prints a line instead of playing the clip; Unity plays it from a temporary object placed
        /// at that position.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine($"sound {clip.name} at ({position.x:0.00}, {position.y:0.00})");
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}

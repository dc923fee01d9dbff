// Stand-in for the Unity engine: the components the scripts use. Nothing is drawn or heard; each
// keeps what it is given so that it can be read back.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Component
    {
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX;
        public int sortingOrder;
        public bool enabled = true;
        public Bounds bounds;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger = true;

        /// <summary>True while the host has the two touching and both take part.</summary>
        public bool IsTouching(Collider2D collider)
        {
            return Host.Touching(this, collider);
        }
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public enum ForceMode2D { Force, Impulse }

    /// <summary>Moves by its velocity each fixed frame; no gravity and no collisions.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            float scale = (mode == ForceMode2D.Impulse ? 1 : Host.FixedStep) / mass;
            velocity = new Vector2(velocity.x + force.x * scale, velocity.y + force.y * scale);
        }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetFloat(string name, float value) { parameters[name] = value; }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public float GetFloat(string name) { return (float)parameters[name]; }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying;

        public void Play() { isPlaying = true; }
    }
}

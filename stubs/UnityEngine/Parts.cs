// Stand-in for the Unity engine's physics, rendering, animation and audio components. Nothing is
// simulated or drawn: forces change the velocities they act on, and a sound or animation that
// plays is printed as one line on standard output.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
    }

    public class PolygonCollider2D : Collider2D
    {
    }

    public class Collision2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        public static Collider2D OverlapCircle(Vector2 point, float radius)
        {
            Collider2D[] found = OverlapCircleAll(point, radius);
            return found.Length == 0 ? null : found[0];
        }

        /// <summary>
        /// The enabled colliders of active objects whose position lies within the radius.
        /// </summary>
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius)
        {
            var found = new List<Collider2D>();
            foreach (Collider2D collider in Object.FindObjectsOfType<Collider2D>())
            {
                if (collider.enabled && collider.gameObject.activeInHierarchy && (collider.transform.position - point).magnitude <= radius)
                {
                    found.Add(collider);
                }
            }
            return found.ToArray();
        }
    }

    /// <summary>
    /// A unit mass and inertia: each force or torque acts for one frame.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;

        public void AddForce(Vector2 force)
        {
            velocity = (Vector3)velocity + (Vector3)force * Time.deltaTime;
        }

        public void AddTorque(float torque)
        {
            angularVelocity += torque * Time.deltaTime;
        }
    }

    public struct JointAngleLimits2D
    {
        public float min;
        public float max;
    }

    public class HingeJoint2D : Behaviour
    {
        public JointAngleLimits2D limits;
    }

    public class Renderer : Behaviour
    {
        public Material material = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = new Color(1f, 1f, 1f);
        public Sprite sprite;
    }

    public class Sprite : Object
    {
    }

    public class Texture : Object
    {
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public void SetTexture(string propertyName, Texture texture)
        {
            textures[propertyName] = texture;
        }

        public Texture GetTexture(string propertyName)
        {
            Texture texture;
            return textures.TryGetValue(propertyName, out texture) ? texture : null;
        }
    }

    public class Animator : Behaviour
    {
        public void Play(string stateName)
        {
            Console.WriteLine("animation played: " + stateName);
        }
    }

    /// <summary>
    /// length is in seconds.
    /// </summary>
    public class AudioClip : Object
    {
        public float length;
    }

    /// <summary>
    /// A sound plays for its clip's length, or until stopped.
    /// </summary>
    public class AudioSource : Behaviour
    {
        private DateTime? started;

        public AudioClip clip;
        public bool loop;
        public float maxDistance;
        public bool playOnAwake;
        public float volume;

        public bool isPlaying
        {
            get { return started != null && (loop || DateTime.Now < started.Value.AddSeconds(clip == null ? 0f : clip.length)); }
        }

        public void Play()
        {
            Console.WriteLine("sound played: " + (clip == null ? "none" : clip.name));
            started = DateTime.Now;
        }

        public void Stop()
        {
            started = null;
        }
    }

    public class Canvas : Behaviour
    {
    }
}

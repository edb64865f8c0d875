// Stands in for the Unity engine: sound, renderers and a plain physics step.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;

        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    /// <summary>Plays its clip for the clip's length; each Play prints a line naming the sound.</summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        int endFrame;

        public bool isPlaying => Time.frameCount < endFrame;

        public void Play()
        {
            endFrame = Engine.FramesFrom(clip.length);
            Console.WriteLine("sound " + clip.name);
        }
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }

    public class Material
    {
        public readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public void SetTextureOffset(string name, Vector2 value) { offsets[name] = value; }
    }

    public class CanvasRenderer : Component
    {
        readonly Material material = new Material();

        public Material GetMaterial() => material;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        /// <summary>Adds force × deltaTime to the velocity, as for a mass of 1.</summary>
        public void AddForce(Vector3 force) { velocity += force * Time.deltaTime; }
    }

    /// <summary>A box of the given size, centred on its object.</summary>
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
        public bool isTrigger;

        internal bool Overlaps(Collider other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2
                && Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2
                && Math.Abs(a.z - b.z) < (size.z + other.size.z) / 2;
        }
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    /// <summary>
    /// Moves each body by its velocity, then calls OnTriggerStay on a trigger every step that a
    /// body overlaps it, and OnCollisionEnter on both solid objects on the first step they overlap.
    /// </summary>
    internal static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static void Step()
        {
            List<GameObject> live = Engine.scene.Where(gameObject => gameObject.activeInHierarchy).ToList();
            foreach (Rigidbody body in live.SelectMany(gameObject => gameObject.GetComponents<Rigidbody>()))
                body.transform.position += body.velocity * Time.deltaTime;
            Collider[] colliders = live.SelectMany(gameObject => gameObject.GetComponents<Collider>()).ToArray();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject || a.GetComponent<Rigidbody>() == null && b.GetComponent<Rigidbody>() == null || !a.Overlaps(b))
                        continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        if (a.isTrigger)
                            a.gameObject.Send("OnTriggerStay", b);
                        if (b.isTrigger)
                            b.gameObject.Send("OnTriggerStay", a);
                    }
                    else if (now.Add((a, b)) && !touching.Contains((a, b)))
                    {
                        a.gameObject.Send("OnCollisionEnter", new Collision { gameObject = b.gameObject });
                        b.gameObject.Send("OnCollisionEnter", new Collision { gameObject = a.gameObject });
                    }
                }
            }
            touching = now;
        }
    }
}

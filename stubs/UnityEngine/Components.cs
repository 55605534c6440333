// Stand-in for the Unity engine (not Unity itself): the built-in components and assets the scripts
// use. Sound is not played and nothing is drawn: the calls are recorded for the host to show.
// Rigidbody and NavMeshAgent move their object each frame; there are no collisions.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
    }

    public class Animator : Behaviour
    {
        readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

        public void SetInteger(string name, int value) { values[name] = value; }

        public void SetBool(string name, bool value) { values[name] = value; }

        public int GetInteger(string name) { return values.TryGetValue(name, out object v) && v is int i ? i : 0; }

        public bool GetBool(string name) { return values.TryGetValue(name, out object v) && v is bool b && b; }

        public IEnumerable<KeyValuePair<string, object>> parameters { get { return values; } }
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        void Update() { transform.position += velocity * Time.deltaTime; }
    }

    /// <summary>Walks straight to its destination at speed while enabled.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3? destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        void Update()
        {
            if (destination.HasValue)
                transform.position = Vector3.MoveTowards(transform.position, destination.Value, speed * Time.deltaTime);
        }
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public class Collision
    {
        public readonly GameObject gameObject;

        public Collision(GameObject other) { gameObject = other; }
    }

    public class Texture : Object { }

    public class RenderTexture : Texture { }

    public class Sprite : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public void SetTexture(string name, Texture value) { textures[name] = value; }

        public Texture GetTexture(string name) { return textures.TryGetValue(name, out Texture t) ? t : null; }
    }

    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest, Material mat)
        {
            Engine.Draw("blit with _RampTex " + mat.GetTexture("_RampTex"));
        }
    }

    public static class GUI
    {
        public static void DrawTexture(Rect position, Texture image) { Engine.Draw(image + " at " + position); }
    }
}

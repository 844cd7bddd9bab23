// Stand-in for the engine's built-in components: Camera, AudioSource (Play prints "[audio] <object>"
// unless muted), the renderers (they only hold what is set), ParticleSystem (alive for its duration)
// and Sprite (blank art with a name).
using System;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        /// <summary>The active, enabled camera tagged MainCamera.</summary>
        public static Camera main => Engine.LiveObjects().Where(o => o.tag == "MainCamera")
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
    }

    public class AudioSource : Behaviour
    {
        public bool mute;

        public void Play()
        {
            if (!mute) Console.WriteLine("[audio] " + name);
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TrailRenderer : Renderer
    {
        public bool emitting = true;
    }

    public class ParticleSystem : Component
    {
        /// <summary>How long the particles last, set by the layout.</summary>
        public float duration = 1;
        double began;

        void OnEnable() => began = Engine.time;

        public bool IsAlive(bool withChildren) => Engine.time - began < duration;
    }
}

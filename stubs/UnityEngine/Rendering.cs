// Stand-in for Unity's engine (UnityEngine): rendering and audio state. Nothing is drawn; the state is kept so the
// game can read it back, and a playing sound prints "[sound] <object name>".
using System;

namespace UnityEngine
{
    /// <summary>
    /// Rendering and audio parts keep only the state the game reads back. Camera.main is the first
    /// enabled Camera found on an active object tagged MainCamera.
    /// </summary>
    public class Material : Object
    {
        public Color color = Color.white;
        /// <summary>Stand-in-only: a blank placeholder material.</summary>
        public Material(string name) { this.name = name; }
        public Material(Material source) { name = source.name; color = source.color; }
    }

    public class Sprite : Object { }

    public class Renderer : Component
    {
        Material shared;
        [NonSerialized] bool own;

        public Material sharedMaterial { get { return shared; } set { shared = value; own = false; } }

        /// <summary>The first read makes this renderer's own copy, as Unity does.</summary>
        public Material material
        {
            get
            {
                if (!own && shared != null)
                {
                    shared = new Material(shared) { name = shared.name + " (Instance)" };
                    own = true;
                }
                return shared;
            }
            set { sharedMaterial = value; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class TrailRenderer : Renderer
    {
        public Color startColor, endColor;
    }

    public class ParticleSystem : Component
    {
        public Color startColor;
        public float startLifetime;
        public bool isPaused;

        public MainModule main { get { return new MainModule(this); } }
        public void Pause() { isPaused = true; }

        public struct MainModule
        {
            readonly ParticleSystem system;
            internal MainModule(ParticleSystem s) { system = s; }
            public Color startColor { get { return system.startColor; } set { system.startColor = value; } }
            public float startLifetime { get { return system.startLifetime; } set { system.startLifetime = value; } }
        }
    }

    public class Animation : Behaviour
    {
        public string playing;
        /// <summary>
        /// The fade length is ignored, and the name becomes the playing clip at once, with no
        /// blend.
        /// </summary>
        public void CrossFade(string animation, float fadeLength) { playing = animation; }
    }

    public class Skybox : Behaviour
    {
        public Material material;
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (GameObject g in Engine.SceneObjects())
                    if (g.tag == "MainCamera" && g.activeInHierarchy && g.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }
    }

    public class AudioSource : Behaviour
    {
        public void Play()
        {
            if (enabled && gameObject.activeInHierarchy) Debug.Print("[sound] " + gameObject.name);
        }
    }
}

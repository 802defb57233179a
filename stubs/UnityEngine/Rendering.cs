// Stand-in for the Unity engine (headless): cameras, renderers and the other components that only
// keep the values the scripts set. Nothing is drawn; a perspective camera maps screen points to rays.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Keeps the values that scripts set on cameras, renderers, particle systems, audio sources and
    /// text, and draws nothing. Only the camera computes anything: it maps screen pixels to rays
    /// and world points to pixels, using a perspective built from fieldOfView and the fixed Screen
    /// size.
    /// </summary>
    public class Camera : Behaviour
    {
        /// <summary>Vertical field of view in degrees.</summary>
        public float fieldOfView = 60;
        public float nearClipPlane = 0.3f;

        /// <summary>The enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Host.objects)
                    if (go.live && go.tag == "MainCamera" && go.activeInHierarchy &&
                        go.GetComponent<Camera>() is Camera c && c.enabled)
                        return c;
                return null;
            }
        }

        float TanHalf => (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
        static float Aspect => (float)Screen.width / Screen.height;

        public Ray ScreenPointToRay(Vector3 screen)
        {
            var local = new Vector3((2 * screen.x / Screen.width - 1) * TanHalf * Aspect, (2 * screen.y / Screen.height - 1) * TanHalf, 1);
            Vector3 dir = transform.rotation * local;
            return new Ray(transform.position + dir * nearClipPlane, dir);
        }

        public Vector3 WorldToScreenPoint(Vector3 world)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (world - transform.position);
            return new Vector3((l.x / (l.z * TanHalf * Aspect) + 1) / 2 * Screen.width, (l.y / (l.z * TanHalf) + 1) / 2 * Screen.height, l.z);
        }
    }

    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
        public Vector2 mainTextureOffset;
        [NonSerialized] internal Renderer owner;
        internal Material() { }
        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            mainTextureOffset = source.mainTextureOffset;
        }
    }

    public class Renderer : Component
    {
        Material m_Material;
        public Material sharedMaterial { get => m_Material; set => m_Material = value; }
        /// <summary>This renderer's own copy, named "&lt;name&gt; (Instance)", made on first use.</summary>
        public Material material
        {
            get
            {
                if (m_Material == null) m_Material = new Material { name = "Default-Material" };
                if (m_Material.owner != this)
                    m_Material = new Material(m_Material) { name = m_Material.name + " (Instance)", owner = this };
                return m_Material;
            }
            set => m_Material = value;
        }
    }

    public class MeshRenderer : Renderer { }
    public class ParticleSystemRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public Vector2 size;
    }

    public class TrailRenderer : Renderer
    {
        public float startWidth = 1, endWidth;
    }

    public class LineRenderer : Renderer
    {
        Vector3[] positions = new Vector3[2];
        public int positionCount
        {
            get => positions.Length;
            set => Array.Resize(ref positions, value);
        }
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class ParticleSystem : Component
    {
        Color m_StartColor = Color.white;
        /// <summary>
        /// Play does nothing in this stub, where Unity starts emitting particles.
        /// </summary>
        public void Play() { }
        public MainModule main => new MainModule(this);

        public struct MainModule
        {
            readonly ParticleSystem system;
            internal MainModule(ParticleSystem system) { this.system = system; }
            public MinMaxGradient startColor
            {
                get => new MinMaxGradient { color = system.m_StartColor };
                set => system.m_StartColor = value.color;
            }
        }

        public struct MinMaxGradient
        {
            public Color color;
            public static implicit operator MinMaxGradient(Color c) => new MinMaxGradient { color = c };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, playOnAwake = true;
        public float volume = 1, pitch = 1;
        bool playing;
        /// <summary>The placeholder clips are silent and end at once; a looping clip plays on.</summary>
        public bool isPlaying => playing && loop;
        public void Play() => playing = true;
    }

    public class Canvas : Behaviour { }

    public static class RectTransformUtility
    {
        /// <summary>Canvas positions are screen pixels here, so the local point is the offset from
        /// the rectangle's pivot.</summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = screenPoint - (Vector2)rect.position;
            return true;
        }
    }
}

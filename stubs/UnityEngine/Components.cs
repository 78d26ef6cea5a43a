// Stand-in for the Unity engine (UnityEngine): assets and built-in components. Nothing is drawn;
// components keep the state the scripts set and read.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Audio;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
        }
    }

    public class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { name = texture.name };
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; private set; }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public int[] triangles = new int[0];
    }

    public class Renderer : Behaviour
    {
        internal bool visible;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class Light : Behaviour
    {
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;

        public static Camera main
        {
            get { return allCameras.FirstOrDefault(c => c.gameObject.tag == "MainCamera"); }
        }

        public static Camera[] allCameras
        {
            get { return Object.FindObjectsOfType<Camera>().Where(c => c.isActiveAndEnabled).ToArray(); }
        }

        // Screen units are world units here.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        public void SetInteger(string name, int value) { integers[name] = value; }
    }

    public class CharacterController : Collider2D
    {
        /// <summary>
        /// Always true here; in Unity it is true only when the last Move touched the ground.
        /// </summary>
        public bool isGrounded { get { return true; } }

        public void Move(Vector3 motion)
        {
            // Moves by the full motion with no collision, unlike Unity, whose Move stops at
            // colliders.
            transform.position += motion;
        }
    }

    public class ParticleSystem : Component
    {
        public struct MainModule
        {
            public float duration;
        }

        public MainModule main = new MainModule { duration = 1f };

        public void Play()
        {
        }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    // Plays nothing; isPlaying is true from Play until the clip's length has passed (forever when
    // looping) or Stop.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool playOnAwake = true;
        public AudioMixerGroup outputAudioMixerGroup;
        float startedAt = -1f;

        public bool isPlaying
        {
            get { return startedAt >= 0f && clip != null && (loop || Time.time - startedAt < clip.length); }
        }

        public void Play()
        {
            startedAt = Time.time;
        }

        public void Stop()
        {
            startedAt = -1f;
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object
    {
    }

    // Keeps the values set on it; a stand-in may be made with new.
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();
        readonly AudioMixerGroup master = new AudioMixerGroup { name = "Master" };

        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            // Any name is accepted here; Unity's SetFloat returns false for a parameter the mixer
            // does not expose.
            return true;
        }

        public bool GetFloat(string name, out float value)
        {
            return values.TryGetValue(name, out value);
        }

        public AudioMixerGroup[] FindMatchingGroups(string subPath)
        {
            // The path is ignored and the master group is always returned, where Unity returns
            // only the groups matching the path.
            return new[] { master };
        }
    }
}

/*
 * A plain stand-in for the Unity engine's value types, statics, audio, sprites, animators and UI
 * components, so that the game's scripts run on .NET without it. Nothing is drawn or heard: these
 * keep the values that the scripts set. Only the members that src/ and host/ call are here.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator +(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x + b.x, a.y + b.y);
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public static Vector3 zero
        {
            get { return new Vector3(); }
        }

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public static Color black
        {
            get { return new Color(0, 0, 0); }
        }

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Rect
    {
        /// <summary>
        /// The rectangle keeps none of its values here, whereas Unity's Rect stores position and
        /// size.
        /// </summary>
        public Rect(float x, float y, float width, float height)
        {
        }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max)
        {
            // Math.Clamp throws when min exceeds max, where Unity's Mathf.Clamp returns a value
            // without throwing.
            return Math.Clamp(value, min, max);
        }

        public static int Clamp(int value, int min, int max)
        {
            return Math.Clamp(value, min, max);
        }
    }

    public static class Random
    {
        static System.Random _random = new System.Random();

        public static float value
        {
            get { return (float)_random.NextDouble(); }
        }

        public static void InitState(int seed)
        {
            _random = new System.Random(seed);
        }

        public static int Range(int min, int max)
        {
            return _random.Next(min, max);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float timeSinceLevelLoad
        {
            get { return (float)(Engine.time - Engine.levelLoadTime); }
        }
    }

    public static class Input
    {
        /// <summary>
        /// Set by the host while a key is held.
        /// </summary>
        public static bool anyKey { get; set; }
    }

    public static class Screen
    {
        public static int width
        {
            // A fixed 1280 by 720 here, where Unity reports the real screen or window size.
            get { return 1280; }
        }

        public static int height
        {
            get { return 720; }
        }
    }

    public static class Resources
    {
        /// <summary>
        /// An asset loads only where a file of that name lies in the Resources folder beside the
        /// game's assembly.
        /// </summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            var folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            if (!Directory.Exists(folder) || Directory.GetFiles(folder, path + ".*").Length == 0)
                return null;
            return new T { name = path };
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying never turns false here, and a one-shot source is never removed; Unity
            // clears isPlaying when the clip ends and destroys the one-shot object.
            isPlaying = true;
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            var source = new GameObject("One shot audio").AddComponent<AudioSource>();
            source.transform.position = position;
            source.clip = clip;
            source.Play();
        }
    }

    public class Sprite : Object
    {
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        public static Texture2D whiteTexture { get; } = new Texture2D();
    }

    public static class GUI
    {
        public static Color color { get; set; }

        public static void DrawTexture(Rect position, Texture image)
        {
        }
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1);
        public Sprite sprite;
    }

    public class Animator : Component
    {
        /// <summary>
        /// Triggers and bools are dropped here; Unity's Animator stores them as parameters for its
        /// state machine.
        /// </summary>
        public void SetTrigger(string name)
        {
        }

        public void SetBool(string name, bool value)
        {
        }
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
        public bool blocksRaycasts = true;
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color = new Color(1, 1, 1);
        public float fillAmount = 1;
    }

    public class Text : Component
    {
        public string text;
        public Color color = new Color(1, 1, 1);
    }

    public class Button : Component
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        /// <summary>
        /// A copy keeps no listener added at run time, as in Unity.
        /// </summary>
        internal override Component Clone(GameObject owner)
        {
            var copy = (Button)base.Clone(owner);
            copy.onClick = new ButtonClickedEvent();
            return copy;
        }

        public class ButtonClickedEvent
        {
            readonly List<Action> _listeners = new List<Action>();

            public void AddListener(Action call)
            {
                _listeners.Add(call);
            }

            public void Invoke()
            {
                foreach (var listener in _listeners.ToArray())
                    listener();
            }
        }
    }
}

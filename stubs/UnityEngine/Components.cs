// Stand-in for the Unity engine's rendering, audio, physics and GUI pieces that the game's scripts
// touch. Not Unity: there is no renderer, so the screen is a blank frame and sounds are printed.
using System;
using System.IO;
using BigGustave;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class AudioClip : Object
    {
        public float length = 1;
    }

    /// <summary>Playing lasts the clip's length; a play is printed.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        float startedAt = float.NegativeInfinity;

        public bool isPlaying => clip != null && Time.time - startedAt < clip.length;

        public void Play()
        {
            startedAt = Time.time;
            Console.WriteLine($"[sound] {clip?.name}{(mute ? " (muted)" : "")}");
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    /// <summary>Touches another box where position ± size / 2 overlap on x and y.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class WaitForEndOfFrame
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    public enum TextAnchor { UpperLeft }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        /// <summary>Kept as this frame's screen text.</summary>
        public static void Label(Rect position, string text, GUIStyle style) => Engine.labels.Add(text);
    }

    public enum TextureFormat { RGB24 }

    public class Texture2D : Object
    {
        readonly int width, height;

        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>The screen is a blank frame (no renderer), so the copied pixels stay black.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
        }

        public void Apply()
        {
        }

        public byte[] EncodeToPNG()
        {
            using MemoryStream png = new MemoryStream();
            PngBuilder.Create(width, height, false).Save(png);
            return png.ToArray();
        }
    }
}

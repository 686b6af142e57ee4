// Stand-in for the Unity engine: the components the scripts use, holding their state in memory.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture2D : Object
    {
        readonly Color[] pixels;

        public int width { get; }
        public int height { get; }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public Color GetPixel(int x, int y) { return pixels[Index(x, y)]; }

        public void SetPixel(int x, int y, Color color) { pixels[Index(x, y)] = color; }

        // There is no graphics card to upload the pixels to.
        public void Apply()
        {
        }

        // Coordinates outside the texture clamp to its edge.
        int Index(int x, int y)
        {
            return System.Math.Clamp(y, 0, height - 1) * width + System.Math.Clamp(x, 0, width - 1);
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { texture = texture };
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color;
        public int sortingOrder;
    }

    public class ParticleSystem : Component
    {
        bool emitting = true;

        public EmissionModule emission { get { return new EmissionModule(this); } }

        public struct EmissionModule
        {
            readonly ParticleSystem system;

            internal EmissionModule(ParticleSystem system) { this.system = system; }

            public bool enabled
            {
                get { return system.emitting; }
                set { system.emitting = value; }
            }
        }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> flags = new Dictionary<string, bool>();

        public bool GetBool(string name) { return flags.GetValueOrDefault(name); }

        public void SetBool(string name, bool value) { flags[name] = value; }
    }

    public class Collider2D : Component
    {
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public static class Physics2D
    {
        public static int OverlapPointNonAlloc(Vector2 point, Collider2D[] results, int layerMask)
        {
            int count = 0;
            foreach (GameObject go in GameObject.scene)
            {
                CircleCollider2D circle = go.GetComponent<CircleCollider2D>();
                if (count < results.Length && circle != null && go.activeInHierarchy && (layerMask & (1 << go.layer)) != 0)
                {
                    Vector2 offset = point - (Vector2)go.transform.position;
                    if (offset.x * offset.x + offset.y * offset.y <= circle.radius * circle.radius)
                        results[count++] = circle;
                }
            }
            return count;
        }
    }

    // Numbers a layer name from 8 up the first time it is asked for, as the project's layer settings would.
    public static class LayerMask
    {
        static readonly List<string> layers = new List<string>();

        public static int NameToLayer(string layerName)
        {
            if (!layers.Contains(layerName))
                layers.Add(layerName);
            return 8 + layers.IndexOf(layerName);
        }
    }
}

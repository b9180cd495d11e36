// Stand-in for the Unity engine (not the engine): renderers, materials, meshes and textures with real pixels.
// There is no GPU: nothing is drawn or uploaded.
using System;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
        /// <summary>
        /// Unlike Unity, where reading material gives the renderer its own copy of the shared
        /// material, this stub returns sharedMaterial itself.
        /// </summary>
        public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class Mesh
    {
        public Vector2[] uv;
    }

    public class Shader
    {
        public string name;
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material
    {
        public Shader shader;
        public Texture mainTexture;
        public Material(Shader shader) { this.shader = shader; }
    }

    public enum TextureFormat { ARGB32 }

    public class Texture
    {
        public int width;
        public int height;
    }

    public class Texture2D : Texture
    {
        // Row 0 is the bottom row.
        private readonly Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height)
        {
        }

        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            Color[] block = new Color[blockWidth * blockHeight];
            for (int row = 0; row < blockHeight; row++)
                Array.Copy(pixels, (y + row) * width + x, block, row * blockWidth, blockWidth);
            return block;
        }

        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            for (int row = 0; row < blockHeight; row++)
                Array.Copy(colors, row * blockWidth, pixels, (y + row) * width + x, blockWidth);
        }

        public void Apply()
        {
        }

        // Lays the textures out in rows from the bottom left, padding pixels apart, and copies them in.
        public Rect[] PackTextures(Texture2D[] textures, int padding, int maximumAtlasSize)
        {
            // The stub ignores maximumAtlasSize and never resizes the atlas, unlike Unity, which
            // fits the atlas to the textures up to that size.
            Rect[] rects = new Rect[textures.Length];
            int x = 0, y = 0, rowHeight = 0;
            for (int i = 0; i < textures.Length; i++)
            {
                Texture2D texture = textures[i];
                if (x + texture.width > width)
                {
                    x = 0;
                    y += rowHeight + padding;
                    rowHeight = 0;
                }
                SetPixels(x, y, texture.width, texture.height, texture.GetPixels(0, 0, texture.width, texture.height));
                rects[i] = new Rect((float)x / width, (float)y / height, (float)texture.width / width, (float)texture.height / height);
                x += texture.width + padding;
                rowHeight = Math.Max(rowHeight, texture.height);
            }
            return rects;
        }
    }
}

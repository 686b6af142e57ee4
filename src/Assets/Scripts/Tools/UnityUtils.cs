using UnityEngine;

namespace Assets.Scripts.Tools
{
    public static class UnityUtils
    {
        public static Texture2D CreateEmptyTexture(int width, int height)
        {
            Texture2D texture = new Texture2D(width, height);
            Color transparent = new Color(0, 0, 0, 0);
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    texture.SetPixel(x, y, transparent);
                }
            }
            texture.Apply();
            return texture;
        }
    }
}

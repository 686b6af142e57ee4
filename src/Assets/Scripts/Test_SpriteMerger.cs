/*
 * Merges four scene triangles, found by name, into one sprite and logs a bitmask of their grid
 * positions. CreateSpriteFromAttachedTriangles converts each triangle's world position to grid
 * coordinates and shifts them so the lowest x and y become zero. It then calls
 * DrawTrianlgeOnSprite once per triangle, copying the triangle texture into one shared texture
 * that becomes the sprite.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.Tools;

namespace Assets.Scripts
{
    public class Test_SpriteMerger : MonoBehaviour
    {
        public Sprite triangleSprite;
        public Sprite triangleInvertedSprite;

        // Use this for initialization
        void Start()
        {

            GameObject triangle1 = GameObject.Find("Triangle1");
            GameObject triangle2 = GameObject.Find("Triangle2");
            GameObject triangle3 = GameObject.Find("Triangle3");
            GameObject triangle4 = GameObject.Find("Triangle4");

            List<GameObject> testTriangles = new List<GameObject>()
            {
                triangle1,
                triangle2,
                triangle3,
                triangle4
            };

            var sprite = CreateSpriteFromAttachedTriangles(testTriangles);

            List<Vector2> positions = new List<Vector2>();

            foreach (var tri in testTriangles)
            {
                positions.Add(tri.transform.position);
            }

            var pos = TriangleUtils.TranslateTrianglePositionsToOrigin(positions);
            int posInt = 0;
            foreach (var p in pos)
            {
                // Because << binds more loosely than +, the bit index is x + 5y, giving five cells
                // per row; position (1,2) sets bit 11, which has value 2048.
                int newPosInt = 1 << (int)p.x + (int)p.y * 5;
                posInt |= newPosInt;
                Debug.Log(string.Format("Tri Position {0} encodes to {1}.  Full Encoded Positions = {2}", p.ToString(), newPosInt, posInt));
            }
            GameObject.Find("MergedSprite").GetComponent<SpriteRenderer>().sprite = sprite;
        }

        public Sprite CreateSpriteFromAttachedTriangles(List<GameObject> triangles)
        {
            List<Vector2> gridCoords = new List<Vector2>();

            int minX = int.MaxValue;
            int minY = int.MaxValue;

            //get the bottom most left grid position of the triangles..which is the smallest
            foreach (var tri in triangles)
            {
                Vector2 gridCoord = GameGridUtils.ConvertWorldToGridCoord(tri.transform.position);
                if (gridCoord.x < minX)
                {
                    minX = (int)gridCoord.x;
                }
                if (gridCoord.y < minY)
                {
                    minY = (int)gridCoord.y;
                }
                gridCoords.Add(gridCoord);
            }

            // The canvas has room for count triangle textures along each axis, so every placed
            // triangle's offset stays inside it.
            Texture2D newTexture = UnityUtils.CreateEmptyTexture(triangleSprite.texture.width * triangles.Count, triangleSprite.texture.height * triangles.Count);
          
            foreach (var grid in gridCoords)
            {
                // Passing y first makes row the vertical index and column the horizontal one, both
                // counted from the bottom-left triangle.
                DrawTrianlgeOnSprite((int)grid.y - minY, (int)grid.x- minX, newTexture);
            }

            //create sprite with a new texture with these triangles drawn on it
            return Sprite.Create(newTexture, new Rect(0, 0, newTexture.width, newTexture.height), new Vector2(0, 0), 246);
        }

        private void DrawTrianlgeOnSprite(int row, int column, Texture2D textureToUpdate)
        {
            Color alpha = new Color(1, 1, 1, 0);
            // Despite its name, this offset is added to x. Neighbouring columns overlap by half a
            // triangle width, so with width 64 and column 3 the shift is 96 pixels. The row offset
            // moves up by a full height.
            int rowOffsetInPixels = column * triangleSprite.texture.width / 2;
            int columnOffsetInPixels = row * triangleSprite.texture.height;

            Sprite spriteToUse = triangleSprite;
            // Triangles alternate orientation like a checkerboard. In cells where row plus column
            // is odd, the source is read bottom-to-top, which draws it upside down.
            bool shouldFlip = (column + row) % 2 != 0;

            for (int y = 0; y < spriteToUse.texture.height; y++)
            {
                for (int x = 0; x < spriteToUse.texture.width; x++)
                {
                    Color color = shouldFlip ? spriteToUse.texture.GetPixel(x, spriteToUse.texture.height - 1 - y) : spriteToUse.texture.GetPixel(x, y);
                    // Pixels equal to transparent white are skipped, so a triangle doesn't erase
                    // pixels already drawn by an overlapping neighbour.
                    if (color != alpha){
                        textureToUpdate.SetPixel(x + rowOffsetInPixels, y + columnOffsetInPixels, color);
                    }
                }
            }
            // Apply uploads the SetPixel changes; it runs once per triangle.
            textureToUpdate.Apply();

        }
    }
}

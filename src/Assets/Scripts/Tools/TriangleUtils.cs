using System;
using System.Collections.Generic;
using Assets.Scripts.Gameplay;
using UnityEngine;

namespace Assets.Scripts.Tools
{
    public static class TriangleUtils
    {
        /// <summary>
        /// The highest holder of the triangle's group, or null when it is in no group.
        /// </summary>
        public static Transform GetTopmostParent(GameObject triangle)
        {
            Transform topmost = null;
            for (Transform current = triangle.transform; current != null; current = current.parent)
            {
                if (current.gameObject.tag == Constants.TAG_STICKY_PARENT)
                {
                    topmost = current;
                }
            }
            return topmost;
        }

        public static List<GameObject> GetAllAttachedTriangles(GameObject triangle)
        {
            List<GameObject> triangles = new List<GameObject>();
            Transform topmost = GetTopmostParent(triangle);
            if (topmost == null)
            {
                triangles.Add(triangle);
            }
            else
            {
                AddTriangles(topmost, triangles);
            }
            return triangles;
        }

        static void AddTriangles(Transform parent, List<GameObject> triangles)
        {
            foreach (Transform child in parent)
            {
                if (child.GetComponent<TriangleType>() != null)
                {
                    triangles.Add(child.gameObject);
                }
                AddTriangles(child, triangles);
            }
        }

        public static List<Vector2> TranslateTrianglePositionsToOrigin(List<Vector2> positions)
        {
            float minX = float.MaxValue;
            float minY = float.MaxValue;
            foreach (Vector2 position in positions)
            {
                minX = Math.Min(minX, position.x);
                minY = Math.Min(minY, position.y);
            }

            List<Vector2> translated = new List<Vector2>();
            foreach (Vector2 position in positions)
            {
                translated.Add(new Vector2(position.x - minX, position.y - minY));
            }
            return translated;
        }
    }
}

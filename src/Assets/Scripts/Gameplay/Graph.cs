using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Gameplay
{
    /// <summary>
    /// The grid cells that triangles stand on.
    /// </summary>
    public class Graph
    {
        public List<Vector2> cells = new List<Vector2>();

        public void AddTriangle(int x, int y)
        {
            Vector2 cell = new Vector2(x, y);
            if (!cells.Contains(cell))
            {
                cells.Add(cell);
            }
        }

        public void RemoveTriangle(int x, int y)
        {
            cells.Remove(new Vector2(x, y));
        }
    }
}

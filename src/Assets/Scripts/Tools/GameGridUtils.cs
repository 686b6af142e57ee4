using System;
using UnityEngine;

namespace Assets.Scripts.Tools
{
    /// <summary>
    /// A triangle's world position is its cell: one unit per column and per row.
    /// </summary>
    public static class GameGridUtils
    {
        public static Vector2 ConvertWorldToGridCoord(Vector2 worldPosition)
        {
            return new Vector2((float)Math.Round(worldPosition.x), (float)Math.Round(worldPosition.y));
        }
    }
}

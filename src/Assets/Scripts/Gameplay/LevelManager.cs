using System.IO;
using UnityEngine;

namespace Assets.Scripts.Gameplay
{
    /// <summary>
    /// Reads levels from StreamingAssets/Levels/world-level.bytes: one little-endian int, the level number.
    /// </summary>
    public static class LevelManager
    {
        public static Level LoadLevelBinary(int level, int world)
        {
            string path = Path.Combine(Application.streamingAssetsPath, "Levels", world + "-" + level + ".bytes");
            using (BinaryReader reader = new BinaryReader(File.OpenRead(path)))
            {
                return new Level { levelNumber = reader.ReadInt32() };
            }
        }
    }
}

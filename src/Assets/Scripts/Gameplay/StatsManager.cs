using System;
using System.IO;
using UnityEngine;

namespace Assets.Scripts.Gameplay
{
    /// <summary>
    /// Loads the saved stats from stats.json in the persistent data folder.
    /// </summary>
    public class StatsManager : MonoBehaviour
    {
        public static StatsManager StatMan;

        public SavedStats allSavedStats;

        private void Awake()
        {
            if (StatMan != null)
            {
                Destroy(gameObject);
            }
            else
            {
                StatMan = this;
                DontDestroyOnLoad(this);
            }
        }

        void Start()
        {
            string path = Path.Combine(Application.persistentDataPath, "stats.json");
            if (File.Exists(path))
            {
                allSavedStats = JsonUtility.FromJson<SavedStats>(File.ReadAllText(path));
            }
            else
            {
                allSavedStats = new SavedStats();
                for (int world = (int)World.Candy; world <= (int)World.Space; world++)
                {
                    allSavedStats.worldStats.Add(new WorldStat(world));
                }
            }

            EventManager.RaiseEvent(EventManager.Events.StatsLoaded);
        }

        public int GetFarthestWorld()
        {
            int farthest = (int)World.Candy;
            foreach (WorldStat worldStat in allSavedStats.worldStats)
            {
                if (worldStat.completed)
                {
                    farthest = Math.Min(worldStat.worldNum + 1, (int)World.Space);
                }
            }
            return farthest;
        }
    }
}

using System;
using System.Collections.Generic;

namespace Assets.Scripts.Gameplay
{
    [Serializable]
    public class SavedStats
    {
        public bool gameComplete;
        public List<WorldStat> worldStats = new List<WorldStat>();
    }
}

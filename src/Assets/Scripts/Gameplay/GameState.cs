using UnityEngine;

namespace Assets.Scripts.Gameplay
{
    public class GameState : MonoBehaviour
    {
        public static GameState GS;

        public GameMode gameMode;
        public int WorldNumber;
        public int LevelNumber;

        private void Awake()
        {
            if (GS != null)
            {
                Destroy(gameObject);
            }
            else
            {
                GS = this;
                DontDestroyOnLoad(this);
            }
        }
    }
}

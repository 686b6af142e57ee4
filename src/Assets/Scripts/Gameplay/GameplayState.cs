using UnityEngine;

namespace Assets.Scripts.Gameplay
{
    public class GameplayState : MonoBehaviour
    {
        public static GameplayState GPS;

        public Graph Graph = new Graph();
        public Level Level;

        private void Awake()
        {
            GPS = this;
        }
    }
}

using Assets.Scripts.Tools;
using UnityEngine;

namespace Assets.Scripts.Gameplay
{
    public class GameplayController : MonoBehaviour
    {
        public static GameplayController GPC;

        private void Awake()
        {
            GPC = this;
        }

        public void AddTriangleToGraph(Vector2 worldPosition)
        {
            Vector2 cell = GameGridUtils.ConvertWorldToGridCoord(worldPosition);
            GameplayState.GPS.Graph.AddTriangle((int)cell.x, (int)cell.y);
        }

        public void RemoveTriangleFromGraph(Vector2 worldPosition)
        {
            Vector2 cell = GameGridUtils.ConvertWorldToGridCoord(worldPosition);
            GameplayState.GPS.Graph.RemoveTriangle((int)cell.x, (int)cell.y);
        }
    }
}

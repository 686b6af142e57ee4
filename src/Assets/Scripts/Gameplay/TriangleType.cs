using UnityEngine;

namespace Assets.Scripts.Gameplay
{
    public class TriangleType : MonoBehaviour
    {
        public Triangle.TRIANGLETYPES type;
    }
}

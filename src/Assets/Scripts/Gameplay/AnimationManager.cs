using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Gameplay
{
    public class AnimationManager : MonoBehaviour
    {
        // Parallel lists: the animator of triangleAnimators[i] plays with stuckFlags[i].
        public List<GameObject> triangleAnimators = new List<GameObject>();
        public List<bool> stuckFlags = new List<bool>();

        public void AddTriangleAnimator(GameObject triangle, bool isStuck)
        {
            triangleAnimators.Add(triangle);
            stuckFlags.Add(isStuck);
        }

        public void RemoveTriangleAnimator(GameObject triangle)
        {
            int index = triangleAnimators.IndexOf(triangle);
            if (index >= 0)
            {
                triangleAnimators.RemoveAt(index);
                stuckFlags.RemoveAt(index);
            }
        }
    }
}

using System.Collections.Generic;
using Assets.Scripts.Tools;
using UnityEngine;

namespace Assets.Scripts.Gameplay
{
    /// <summary>
    /// Holds a group of stuck triangles.
    /// </summary>
    public class StickyParentScript : MonoBehaviour
    {
        public List<GameObject> triangles = new List<GameObject>();

        public void ChildrenChanged(bool childrenAdded)
        {
            triangles = TriangleUtils.GetAllAttachedTriangles(gameObject);
        }
    }
}

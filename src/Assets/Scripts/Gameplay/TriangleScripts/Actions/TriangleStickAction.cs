/*
 * Undoes the sticking together of two triangles. The constructor snapshots each triangle's type,
 * tag, layer and parent before the stick. UndoAction first dissolves the holder that contains the
 * first triangle, moving its tagged children under the scene object named GameplayTriangles. It
 * then writes the snapshots back and raises the stick-end event. The restore has to come after the
 * break-apart, because the break-apart reparents and retags children and would otherwise overwrite
 * the saved values.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Gameplay.TriangleScripts.Actions
{
    public class TriangleStickAction : TriangleActionBase
    {
        /// <summary>
        /// State of the first triangle as it was when this action was built, written back by
        /// UndoAction.
        /// </summary>
        public TriangleStickActionProperties firstTriangleProperties;
        public TriangleStickActionProperties secondTriangleProperties;

        /// <summary>
        /// Kept so UndoAction can restore the second triangle's tag, layer and parent.
        /// </summary>
        public GameObject secondTriangle;

        public TriangleStickAction(GameObject triangle, GameObject otherTriangle) : base(triangle)
        {
            // save the properties of both templates we must swap for moving
            firstTriangleProperties = new TriangleStickActionProperties
            {
                type = triangle.GetComponent<TriangleType>().type,
                originalTag = triangle.tag,
                originalLayer = triangle.layer,
                originalParent = triangle.transform.parent
            };

            secondTriangleProperties = new TriangleStickActionProperties
            {
                type = otherTriangle.GetComponent<TriangleType>().type,
                originalTag = otherTriangle.tag,
                originalLayer = otherTriangle.layer,
                originalParent = otherTriangle.transform.parent
            };

            secondTriangle = otherTriangle;
        }

        public override void UndoAction()
        {
            // Splits the group containing this triangle, gives both triangles back the tag, layer and
            // parent they had before the stick, then announces the stick has ended.
            BreakApartStuckTriangles(triangle);
            triangle.tag = firstTriangleProperties.originalTag;
            triangle.layer = firstTriangleProperties.originalLayer;
            triangle.transform.parent = firstTriangleProperties.originalParent;
            secondTriangle.tag = secondTriangleProperties.originalTag;
            secondTriangle.layer = secondTriangleProperties.originalLayer;
            secondTriangle.transform.parent = secondTriangleProperties.originalParent;
            EventManager.RaiseEvent(EventManager.Events.TriangleStickEnd);
        }


        /// <summary>
        /// Moves triangle objects out of the sticky parent, and then destroys the parent.
        /// </summary>
        /// <param name="triangle">One of the triangles in the holder to destory.</param>
        private void BreakApartStuckTriangles(GameObject triangle)
        {
            // The outermost ancestor of the triangle is treated as the holder and is destroyed at
            // the end.
            Transform stickyParent = Tools.TriangleUtils.GetTopmostParent(triangle);
            GameObject triangleParent = GameObject.Find("GameplayTriangles");
            // Children are collected first and reparented in a second loop, because changing a
            // child's parent while enumerating the holder's transform would alter the collection
            // being walked.
            List<Transform> holderChildren = new List<Transform>();

            foreach (Transform child in stickyParent)
            {
                // Only sticky parents, attached triangles and stuck triangles leave the holder;
                // any other child is destroyed along with it.
                if (child.gameObject.tag == Constants.TAG_STICKY_PARENT || child.gameObject.tag == Constants.TAG_ATTACHED_TRIANGLE || child.gameObject.tag == Constants.TAG_STUCK_TRIANGLE)
                {
                    holderChildren.Add(child);
                }
            }

            GameObject manager = GameObject.Find("Script_AnimationManager");
            AnimationManager animationManager = manager.GetComponent<AnimationManager>();

            foreach (Transform child in holderChildren)
            {
                child.parent = triangleParent.transform;
                // Each freed child gets its own animator registered, since the holder's animator
                // is removed below.
                animationManager.AddTriangleAnimator(child.gameObject, false);

                if (child.gameObject.tag == Constants.TAG_STICKY_PARENT)
                {
                    StickyParentScript sParentScript = child.gameObject.GetComponent<StickyParentScript>();
                    sParentScript.ChildrenChanged(false);
                }

                // reset the tags of any stuck triangles back to their defaults
                if (child.gameObject.tag == Constants.TAG_ATTACHED_TRIANGLE)
                {
                    Triangle.TRIANGLETYPES type = child.GetComponent<TriangleType>().type;

                    // A mirror-type triangle gets the mirror tag back only if some object in the
                    // scene still carries that tag; with none left, it becomes a normal triangle.
                    if (type == Triangle.TRIANGLETYPES.Mirror)
                    {
                        GameObject[] mirrors = GameObject.FindGameObjectsWithTag(Constants.TAG_MIRROR_TRIANGLE);
                        if (mirrors.Length == 0)
                        {
                            child.gameObject.tag = Constants.TAG_NORMAL_TRIANGLE;
                        }
                        else
                        {
                            child.gameObject.tag = Constants.TAG_MIRROR_TRIANGLE;
                        }
                    }
                    else
                    {
                        child.gameObject.tag = Constants.TAG_NORMAL_TRIANGLE;
                    }
                }
            }

            // Remove the holder
            animationManager.RemoveTriangleAnimator(stickyParent.gameObject);
            // Unity defers Destroy to the end of the frame, and by then the kept children have
            // already been moved out of the holder.
            GameObject.Destroy(stickyParent.gameObject);
        }
    }
}

/*
 * Records a triangle's move between two world positions together with its pivot, and undoes it by
 * moving the triangle back. A loose triangle is taken off the graph at its new spot and added back
 * at its original one. An attached triangle is set up again instead, and its group is added to the
 * graph only after the rotation finishes, through a one-shot handler on the rotate-end event.
 */
using UnityEngine;

namespace Assets.Scripts.Gameplay.TriangleScripts.Actions
{ 
    public class TriangleMoveAction : TriangleActionBase
    {
        // create new position vars

        public Vector2 originalPosition; // world position
        public Vector2 newPosition; // world position
        public GameObject pivotObject;

        public TriangleMoveAction(GameObject triangle, Vector2 originalPosition, Vector2 newPosition, GameObject pivotObject) : base(triangle)
        {
            this.originalPosition = originalPosition;
            this.newPosition = newPosition;
            this.pivotObject = pivotObject;
        }

        public override void UndoAction()
        {
            TriangleController triControl = GameObject.FindObjectOfType<TriangleController>();
            Graph graph = GameplayState.GPS.Graph;

            bool isAttached = triangle.tag == Constants.TAG_ATTACHED_TRIANGLE; // save this, since we will change the tag to get rotation to work properly

            if (isAttached)
            {
                triControl.SetupAttachedTriangle(triangle, true);
            }
            else
            {
                // Positions are cast to int for the graph, so a coordinate of 2.9 becomes 2
                // because the cast truncates toward zero.
                graph.RemoveTriangle((int)newPosition.x, (int)newPosition.y);
            }

            triControl.MoveTriangleToNextPosition(originalPosition, triangle, pivotObject, null, true);
            
            if (!isAttached)
            {
                graph.AddTriangle((int)originalPosition.x, (int)originalPosition.y);
            }
            else
            {
                // triangles must have updated world positions for points to be correct in graph
                EventManager.OnRotateObjectEnd += EventManager_OnRotateObjectEnd;
            }
        }

        private void EventManager_OnRotateObjectEnd()
        {
            TriangleController triControl = GameObject.FindObjectOfType<TriangleController>();
            triControl.AddAttachedTrianglesToGraph(triangle);
            // Unsubscribes itself so the group is added to the graph once per undo, not on every
            // later rotation.
            EventManager.OnRotateObjectEnd -= EventManager_OnRotateObjectEnd;
        }
    }
}

using Assets.Scripts.Gameplay;
using Assets.Scripts.Gameplay.TriangleScripts.Actions;
using Assets.Scripts.Tools;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Records a slide of a whole stuck group by its topmost parent's position.
/// </summary>
public class TriangleSlideAction : TriangleActionBase
{
    Vector2 previousPosition;

    public TriangleSlideAction(GameObject triangle) : base(triangle)
    {
        previousPosition = TriangleUtils.GetTopmostParent(triangle).position;
    }

    public override void UndoAction()
    {
        // when undoing, we must somehow remove triangles from graph at current positions, then put them back where they used to be and add to graph

        List<GameObject> attachedTriangles = TriangleUtils.GetAllAttachedTriangles(triangle);

        // remove all triangles first, must aggregate that decision before returning to previous position
        for (int i = 0; i < attachedTriangles.Count; i++)
        {
            // Every triangle is removed first, so no removal hits a cell another triangle is
            // moving into.
            GameplayController.GPC.RemoveTriangleFromGraph(attachedTriangles[i].transform.position);
        }

        // go back to our previous position
        Transform topMostParent = TriangleUtils.GetTopmostParent(triangle);
        // Moving the topmost parent moves all attached triangles with it.
        topMostParent.position = previousPosition;

        // add back to the graph at our new position
        for (int i = 0; i < attachedTriangles.Count; i++)
        {
            // Read after the move, so these are the restored positions.
            GameplayController.GPC.AddTriangleToGraph(attachedTriangles[i].transform.position);
        }
    }

}

using Assets.Scripts.Gameplay;
using Assets.Scripts.Gameplay.TriangleScripts.Actions;
using UnityEngine;

/// <summary>
/// Records a mirror move of two triangles so both can be returned to their start positions.
/// </summary>
public class TriangleMirrorMoveAction : TriangleActionBase
{
    Vector2 _triangleStartPos;
    GameObject _trianglePivot;
    GameObject _otherTri;
    GameObject _otherPivot;
    Vector2 _otherStartPos;

    public TriangleMirrorMoveAction(GameObject triangle, Vector2 triangleStartPosWorld, GameObject trianglePivot, GameObject otherTriangle, Vector2 otherStartPosWorld, GameObject otherPivot) : base(triangle)
    {
        _triangleStartPos = triangleStartPosWorld;
        _trianglePivot = trianglePivot;
        _otherTri = otherTriangle;
        _otherPivot = otherPivot;
        _otherStartPos = otherStartPosWorld;
    }

    public override void UndoAction()
    {
        // Looked up at undo time rather than stored with the action.
        TriangleController triControl = GameObject.FindObjectOfType<TriangleController>();

        // setup our triangle: give it the pivot, change its color, and make sure rendering over the panel
        triControl.SetupMirrorTriangle(triangle, true);

        // our triangle and other triangle go back to their starting spots, and we do not remove points from the graph beyond these
        float angle = triControl.GetRotationAngleForMove(triangle, _triangleStartPos, _trianglePivot);
        // No completion callback is passed, so nothing runs when the move finishes.
        triControl.MoveMirrorTriangle(triangle, _trianglePivot, _otherTri, _otherPivot, angle, null);

        // we must put the triangles back on the graph, since we don't remove them
        GameplayController.GPC.AddTriangleToGraph(_triangleStartPos);
        // The graph entries are added back at both start positions, since the undo move does not
        // add them itself.
        GameplayController.GPC.AddTriangleToGraph(_otherStartPos);
    }

}

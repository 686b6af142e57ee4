/*
 * Undoes a stick made with a mirror triangle, restoring the other mirror triangle's tag and color
 * before the base undo runs.
 */
using Assets.Scripts.Gameplay.TriangleScripts.Actions;
using UnityEngine;

public class TriangleMirrorStickAction : TriangleStickAction
{
    private GameObject otherMirrorTriangle;

    public TriangleMirrorStickAction(GameObject triangle, GameObject otherTri, GameObject otherMirrorTri) : base(triangle, otherTri)
    {
        otherMirrorTriangle = otherMirrorTri;
    }

    public override void UndoAction()
    {
        // set tag on mirror triangle back to mirror
        otherMirrorTriangle.tag = Constants.TAG_MIRROR_TRIANGLE;

        // set color back to mirror
        SpriteRenderer gameobjectRenderer = otherMirrorTriangle.GetComponent<SpriteRenderer>();
        gameobjectRenderer.color = Constants.Colors.Mirror;

        // Runs after the retag, so the base class's search for mirror-tagged objects finds this
        // one.
        base.UndoAction();
    }

}

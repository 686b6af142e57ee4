using Assets.Scripts.Gameplay.TriangleScripts.Actions;
using UnityEngine;

/// <summary>
/// Undoes a warp by warping again in the reverse direction.
/// </summary>
public class TriangleWarpAction : TriangleActionBase
{
    public TriangleWarpAction(GameObject triangle) : base(triangle)
    {

    }

    public override void UndoAction()
    {
        // we just need to flip direction around and re-warp, since that moves us reliably and doesn't require tracking via warpActions
        WarpTriangleScript warpScript = triangle.GetComponent<WarpTriangleScript>();
        // With the direction set to -1, the warp goes back one step.
        warpScript.SetWarpDirection(-1);
        warpScript.WarpToNextPosition();
    }
}

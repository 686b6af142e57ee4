/*
 * Steps a triangle through its list of warp cells, moving its entry in the gameplay graph along
 * with it.
 */
using System.Collections.Generic;
using Assets.Scripts.Gameplay;
using UnityEngine;

/// <summary>
/// A triangle that warps between its cells in turn, wrapping round at either end.
/// </summary>
public class WarpTriangleScript : MonoBehaviour
{
    public List<Vector2> warpPositions = new List<Vector2>();
    public int warpIndex;
    public int warpDirection = 1;

    public void SetWarpDirection(int direction)
    {
        warpDirection = direction;
    }

    public void WarpToNextPosition()
    {
        // The old position is removed from the graph before the triangle moves, and the new one is
        // added after.
        GameplayController.GPC.RemoveTriangleFromGraph(transform.position);
        // Adding Count keeps the sum non-negative, since C# % keeps the sign of the dividend: with
        // 3 cells, index 0 and direction -1, (0 - 1 + 3) % 3 gives 2.
        warpIndex = (warpIndex + warpDirection + warpPositions.Count) % warpPositions.Count;
        transform.position = warpPositions[warpIndex];
        GameplayController.GPC.AddTriangleToGraph(transform.position);
        EventManager.RaiseEvent(EventManager.Events.TriangleWarpEnd, gameObject);
    }
}

using UnityEngine;

/// <summary>
/// A triangle that can make only a limited number of moves.
/// </summary>
public class MoveBombTriangleScript : MonoBehaviour
{
    public int MovesRemaining;
    public GameObject SpriteIndicatorContainer;

    public void UndoMove()
    {
        MovesRemaining++;
    }
}

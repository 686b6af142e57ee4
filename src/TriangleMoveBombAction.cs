using Assets.Scripts.Gameplay.TriangleScripts.Actions;
using UnityEngine;

/// <summary>
/// Records a move of a move-bomb triangle and the sprite it had before.
/// </summary>
public class TriangleMoveBombAction : TriangleActionBase
{
    Sprite _previousSprite;
    string _previousTag;
    int _previousLayer;

    public TriangleMoveBombAction(GameObject triangle) : base(triangle)
    {
        _previousSprite = triangle.GetComponent<SpriteRenderer>().sprite;
        _previousTag = triangle.tag;
        _previousLayer = triangle.layer;
    }

    public override void UndoAction()
    {
        MoveBombTriangleScript mbScript = triangle.GetComponent<MoveBombTriangleScript>();

        // At zero moves remaining the triangle has become a normal triangle, so tag, layer, sprite
        // and indicators are restored first.
        if (mbScript.MovesRemaining == 0)
        {
            // we must reset the tag and layer here, since we are changing all that from regular triangle to move bomb
            triangle.tag = _previousTag;
            triangle.layer = _previousLayer;

            triangle.GetComponent<SpriteRenderer>().sprite = _previousSprite; // restore the previous sprite

            // just reset all this
            mbScript.SpriteIndicatorContainer.SetActive(true);
        }

        // Runs in every case, after any restore above.
        mbScript.UndoMove();
    }
}

/*
 * Records whether a touch began or ended on a triangle; the two flags are always opposite, and
 * undoing it changes nothing.
 */
using UnityEngine;

namespace Assets.Scripts.Gameplay.TriangleScripts.Actions
{
    public class TriangleTouchAction : TriangleActionBase
    {
        public bool isTouchEnd;
        public bool isTouchBegan;

        public TriangleTouchAction(GameObject triangle, bool isTouchBegan) : base(triangle)
        {
            this.isTouchBegan = isTouchBegan;
            this.isTouchEnd = !isTouchBegan;
        }

        public override void UndoAction()
        {
        }
    }
}

/*
 * Abstract base for an undoable triangle action: it holds the affected triangle object, and each
 * subclass restores state in UndoAction.
 */
using Assets.Scripts.Gameplay.TriangleScripts.Actions;
using UnityEngine;

namespace Assets.Scripts.Gameplay.TriangleScripts.Actions
{
    public abstract class TriangleActionBase
    {
        public GameObject triangle;

        public TriangleActionBase(GameObject triangle)
        {
            this.triangle = triangle;
        }

        public abstract void UndoAction();
    }
}

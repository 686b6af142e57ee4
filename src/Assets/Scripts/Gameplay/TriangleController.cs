using System;
using System.Collections.Generic;
using Assets.Scripts.Tools;
using UnityEngine;

namespace Assets.Scripts.Gameplay
{
    /// <summary>
    /// Turns triangles, or their whole groups, about a corner. A turn ends in the next Update.
    /// </summary>
    public class TriangleController : MonoBehaviour
    {
        public bool TriangleActive;

        readonly List<(GameObject triangle, Vector3 pivot, float angle)> _turns = new List<(GameObject, Vector3, float)>();
        Action _callback;

        void Update()
        {
            if (!TriangleActive)
            {
                return;
            }

            foreach (var turn in _turns)
            {
                Transform group = TriangleUtils.GetTopmostParent(turn.triangle);
                if (group == null)
                {
                    group = turn.triangle.transform;
                }
                group.RotateAround(turn.pivot, Vector3.forward, turn.angle);

                foreach (GameObject moved in TriangleUtils.GetAllAttachedTriangles(turn.triangle))
                {
                    moved.transform.position = GameGridUtils.ConvertWorldToGridCoord(moved.transform.position);
                }
            }

            _turns.Clear();
            TriangleActive = false;
            EventManager.RaiseEvent(EventManager.Events.RotateObjectEnd);
            if (_callback != null)
            {
                _callback();
            }
        }

        public float GetRotationAngleForMove(GameObject triangle, Vector2 target, GameObject pivot)
        {
            Vector2 pivotPosition = pivot.transform.position;
            Vector2 from = (Vector2)triangle.transform.position - pivotPosition;
            Vector2 to = target - pivotPosition;
            return (float)(Math.Atan2(from.x * to.y - from.y * to.x, from.x * to.x + from.y * to.y) * 180.0 / Math.PI);
        }

        public void MoveTriangleToNextPosition(Vector2 target, GameObject triangle, GameObject pivot, Action callback, bool isUndo)
        {
            StartTurn(triangle, pivot, GetRotationAngleForMove(triangle, target, pivot), callback);
        }

        public void MoveMirrorTriangle(GameObject triangle, GameObject pivot, GameObject otherTriangle, GameObject otherPivot, float angle, Action callback)
        {
            GameplayController.GPC.RemoveTriangleFromGraph(triangle.transform.position);
            GameplayController.GPC.RemoveTriangleFromGraph(otherTriangle.transform.position);
            StartTurn(triangle, pivot, angle, callback);
            StartTurn(otherTriangle, otherPivot, -angle, callback);
        }

        void StartTurn(GameObject triangle, GameObject pivot, float angle, Action callback)
        {
            _turns.Add((triangle, pivot.transform.position, angle));
            _callback = callback;
            TriangleActive = true;
        }

        public void SetupAttachedTriangle(GameObject triangle, bool isUndo)
        {
            foreach (GameObject attached in TriangleUtils.GetAllAttachedTriangles(triangle))
            {
                GameplayController.GPC.RemoveTriangleFromGraph(attached.transform.position);
            }
        }

        public void AddAttachedTrianglesToGraph(GameObject triangle)
        {
            foreach (GameObject attached in TriangleUtils.GetAllAttachedTriangles(triangle))
            {
                GameplayController.GPC.AddTriangleToGraph(attached.transform.position);
            }
        }

        public void SetupMirrorTriangle(GameObject triangle, bool isUndo)
        {
            SpriteRenderer spriteRenderer = triangle.GetComponent<SpriteRenderer>();
            spriteRenderer.color = Constants.Colors.Mirror;
            // the panel is drawn at sorting order 0
            spriteRenderer.sortingOrder = 1;
        }
    }
}

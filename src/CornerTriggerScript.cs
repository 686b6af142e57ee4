/*
 * Reports whether this corner touches a corner that belongs to a different triangle group.
 * IsConnected queries the corner layer at this object's position and skips this object's own
 * collider. A hit counts as connected when the other corner's topmost parent is null or differs
 * from this corner's. Start must run first to cache the transform and collider.
 */
#region Using Directives

using Assets.Scripts.Tools;
using UnityEngine;

#endregion

public class CornerTriggerScript : MonoBehaviour
{

    bool _isConnected;

    Transform _transform;

    Collider2D _collider;

    /// <summary>
    /// Holds at most five overlaps, and any extra hits at the same point are dropped.
    /// </summary>
    Collider2D[] _hitBuffer = new Collider2D[5];

    void Start()
    {
        _transform = transform;

        _collider = GetComponent<Collider2D>();
    }

    void UpdateConnection()
    {
        _isConnected = false;

        int cnt = Physics2D.OverlapPointNonAlloc(_transform.position, _hitBuffer, 1 << LayerMask.NameToLayer(Constants.CORNER_LAYER));

        if (cnt > 0)
        {
            for (int i = 0; i < cnt; i++)
            {
                if (_hitBuffer[i] != _collider)
                {
                    _isConnected = _isConnected || CheckForConnection(_hitBuffer[i]);
                }
            }
        }
    }

    bool CheckForConnection(Collider2D other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer(Constants.CORNER_LAYER))
        {
            Transform myParent = this.gameObject.transform.parent;
            Transform theirParent = TriangleUtils.GetTopmostParent(other.transform.parent.gameObject);

            if (theirParent == null)
            {
                return true;
            }

            Transform myTopMostParent = TriangleUtils.GetTopmostParent(myParent.gameObject);

            if (myTopMostParent == theirParent)
            {
                return false;
            }

            return true;
        }

        return false;
    }

    public bool IsConnected()
    {
        UpdateConnection();

        return _isConnected;
    }
}

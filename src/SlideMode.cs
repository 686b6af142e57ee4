using UnityEngine;
using Assets.Scripts.Gameplay;

/// <summary>
/// Button that toggles between rotate and slide mode based on the animator's "Rotate" flag.
/// </summary>
public class SlideMode : MonoBehaviour {

    #region Private interface
    private TriangleController _triControl;
    #endregion

    void Start() {
        _triControl = FindObjectOfType<TriangleController>();
    }

    void Update () {
    }

    public void ButtonClick()
    {
        // Ignores clicks while a triangle is active, so the mode cannot change mid-move.
        if (_triControl != null && _triControl.TriangleActive)
            return;

        // The animator's state decides which switch event is raised.
        Animator animatorController = this.GetComponent<Animator>();

        // we're in rotate mode, this will switch us into slide mode
        if (animatorController.GetBool("Rotate"))
        {
            EventManager.RaiseEvent(EventManager.Events.SwitchToSlide);
        }
        else // we're in slide mode, so go to rotate mode
        {
            EventManager.RaiseEvent(EventManager.Events.SwitchToRotate);
        }
    }
}

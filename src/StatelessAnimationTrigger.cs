using UnityEngine;
using Assets.Scripts.Gameplay;

/// <summary>
/// Needed because animation events can only have one parameter. Yet I'll reuse this for other stuff too!
/// </summary>
public class StatelessAnimationTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /* sends events to raise when animation invokes them */
    public void ScoreLoaded()
    {
        // Called from an animation event; only forwards it, since these take at most one
        // parameter.
        EventManager.RaiseEvent(EventManager.Events.WinScreenLoaded);
    }

    public void TransitionToNewLevel()
    {
        // Leaves gameplay when the transition animation reaches this event.
        GameController.GC.ExitGameplay();
    }

    public void ScreenShakeEnded()
    {
        // Marks the end of the invalid-move shake so input can go on.
        EventManager.RaiseEvent(EventManager.Events.InvalidMoveEnd);
    }

	public void ExitWorldSelection()
	{
		GameController.GC.ExitWorldSelection ();
	}

	public void ExitIntroMenu()
	{
		GameController.GC.ExitIntroMenu ();
	}

	public void StartGameplay()
	{
		// Starting gameplay means leaving the level selection screen.
		GameController.GC.ExitLevelSelection ();
	}

	public void ShakeCamera()
	{
		EventManager.RaiseEvent (EventManager.Events.CameraShake);
	}

	public void ThudSound()
	{
		EventManager.RaiseEvent (EventManager.Events.worldCompleteThud);
	}
}

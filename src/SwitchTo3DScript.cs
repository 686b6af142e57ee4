/*
 * Turns a button click into a 3D or 2D switch-start event, chosen by the Animator's "3D" flag, and
 * ignores clicks while input is disabled.
 */
using UnityEngine;
using Assets.Scripts.Gameplay;

public class SwitchTo3DScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ButtonClick()
	{
        if (!InputWrapper.IsEnabled())
			return;
		
		Animator animatorController = this.GetComponent<Animator>();

		if (animatorController.GetBool("3D"))
		{
			EventManager.RaiseEvent(EventManager.Events.SwitchTo3DStart);
		}
		else
		{
			EventManager.RaiseEvent(EventManager.Events.SwitchTo2DStart);
		}
	}
}

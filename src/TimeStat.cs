/*
 * Holds state for one timer slot. The methods only flip timerRunning or zero both totals; nothing
 * here advances currentTime or unLoggedTime, so callers must.
 */
using UnityEngine;

public class TimeStat {

	public float currentTime;
	public float unLoggedTime;
	public bool timerRunning;
	public int indexInTimerList;

	public TimeStat(int index){
		indexInTimerList = index;
		currentTime = 0f;
		unLoggedTime = 0f;
		timerRunning = false;
	}

	public void StartTimer(){

		timerRunning = true;
		
	}

	public void StopTimer(){

		timerRunning = false;
		
	}
	
	public void RestartTimer(){

		currentTime = 0f;
		unLoggedTime = 0f;

	}

	public float GetCurrentTime(){

		return currentTime;
	}

	public float GetUnloggedTime(){

		return unLoggedTime;
	}
}

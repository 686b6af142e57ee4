/// <summary>
/// @file WorldStat.cs
/// @brief World Stat and World Gate enum definitions.
/// </summary>

using System;
using System.Collections.Generic;

[Serializable]

/// <summary>
/// Class that stores stats pertaining to a world e.g. gate state
/// </summary>
public class WorldStat {

	public enum gateState{locked, animate, unlocked};

	public bool completed;
	public bool newlyComplete;
	public int numOfStars;
	public int worldNum;
	public List<int> gateStars;
	public List<gateState> gateStates;

	/// <summary>
	/// Initializes stars and gate states for a given World number.
	/// </summary>
	/// <param name="worldNum">World number.</param>
	public WorldStat(int worldNum){

		this.worldNum = worldNum;
		newlyComplete = false;
		completed = false;
		// The two gate lists are parallel: gate i opens at gateStars[i] stars and its state is
		// gateStates[i]. Every world starts with two locked gates, at 15 and 30 stars.
		gateStars = new List<int>();
		gateStars.Add(15);
		gateStars.Add(30);

		gateStates = new List<gateState>();
		gateStates.Add (gateState.locked);
		gateStates.Add (gateState.locked);
		numOfStars = 0;
	}
}

/*
 * Plain data for a scored event: name, description, value name, threshold and reward id arrays,
 * and a starting time.
 */
using UnityEngine;


public class ScoreEvent{

	public string name;
	public string desc;
	public string valueName;
	public int[] thresholds;
	public int[] rewardIds;
	public int startingTime;

	public ScoreEvent(string name, string desc, string valueName, int[] thresholds, int[] rewardIds, int startingTime){
		this.name = name;
		this.desc = desc;
		this.valueName = valueName;
		this.thresholds = thresholds;
		this.rewardIds = rewardIds;
		this.startingTime = startingTime;
	}

	/// <summary>
	/// Leaves the strings and arrays null and startingTime at 0.
	/// </summary>
	public ScoreEvent(){
	}

}

using UnityEngine;

/// <summary>
/// One task's state, edited inline in the Inspector.
/// </summary>
[System.Serializable]
public class GameTask
{
	public bool isHarvesting;
	public bool isEmptyingHarvester;
}

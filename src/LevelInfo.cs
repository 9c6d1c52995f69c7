using UnityEngine;

/// <summary>
/// One level's settings, edited inline in the Inspector.
/// </summary>
[System.Serializable]
public class LevelInfo {

	public GameObject GreenCrops;
	public bool doesSpray;
	public int MinCropsToSpray;
}

using UnityEngine;

/// <summary>
/// Only holds the crops array for the Inspector and has no behaviour itself.
/// </summary>
public class CropsWeightage : MonoBehaviour {

    public GameObject[] crops;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

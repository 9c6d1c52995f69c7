/*
 * Holds the guide arrows shown to the player and switches off most of them when the scene starts.
 */
using UnityEngine;

public class ArrowHelpController : MonoBehaviour
{
	public GameObject HarvesterArrow;
	public GameObject HCutterArrow;//Harvester cutter
	public GameObject TractorArrow;
	public GameObject TralliArrow;
	public GameObject DrillMArrow;
	public GameObject HullMArrow;
	public GameObject WaterMArrow;
	public GameObject SprayMArrow;
	public GameObject SilosArrow;

 
	// Use this for initialization
	void Start() {
		// HarvesterArrow and TractorArrow are left untouched, so they keep the active state set in
		// the scene.
		SilosArrow.SetActive(false);
		HCutterArrow.SetActive(false);
		TralliArrow.SetActive(false);
		DrillMArrow.SetActive(false);
		HullMArrow.SetActive(false);
		WaterMArrow.SetActive (false);
		SprayMArrow.SetActive (false);
	}
 
	// Update is called once per frame
	void Update() {
		
	}		
}

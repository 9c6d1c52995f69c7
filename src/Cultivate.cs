/*
 * Starts and stops trail marks when this machine works a field. While the hull is lowered and it
 * stays in a collider tagged EmptyField, it sends NewTrail to every TractorJaw-tagged object, and
 * leaving that collider sends EndTrail. isCultivating keeps the start from repeating on every
 * physics step.
 */
using UnityEngine;

[System.Serializable]
 public  class Cultivate : MonoBehaviour {
	
	public bool isCultivating;
	public GameObject statusHelpArrow;
	public bool isarrowshow;
	HullMachineController  HMC;
	public virtual void Start () {
		// Both trigger handlers read HMC, so this object needs a HullMachineController.
		HMC = gameObject.GetComponent (typeof (HullMachineController)) as HullMachineController;
		if (this.statusHelpArrow)
			this.statusHelpArrow.SetActive (false);
		this.isarrowshow = false;
	}
	
	public virtual void Update () {
		
	}
	public virtual void OnTriggerEnter (Collider coll) {
		
		Debug.Log ("HMC.isHullDown " + HMC.isHullDown);
		
	}
	public virtual void OnTriggerStay (Collider coll) {
		if (HMC.isHullDown) {
			if (coll.gameObject.CompareTag ("EmptyField") && !isCultivating) {
				isCultivating = true;
				Debug.Log ("Start Cultivating");
				StartMarks ();
			}
		}
	}
	
	public virtual void StatusBarIndicationHide () {
		this.statusHelpArrow.SetActive (false);
		
	}
	
	public virtual void StartMarks () {
		GameObject[] vehiclesFX = GameObject.FindGameObjectsWithTag ("TractorJaw");
		for (int i= 0; i < vehiclesFX.Length; i++) {
			vehiclesFX [i].SendMessage ("NewTrail");
		}
		
	}
	
	public virtual void EndMarks () {
		GameObject[] vehiclesFX = GameObject.FindGameObjectsWithTag ("TractorJaw");
		for (int i= 0; i < vehiclesFX.Length; i++) {
			vehiclesFX [i].SendMessage ("EndTrail");
		}
	}
	
	public virtual void OnTriggerExit (Collider coll) {
		
		// Exit ends the marks without checking the hull, so raising the hull inside a field keeps
		// the marks running until the machine leaves it.
		if (coll.gameObject.CompareTag ("EmptyField")) {
			isCultivating = false;
			EndMarks ();
			Debug.Log ("End Cultivating");
		}
		
		
	}
	



	public virtual void Main () {
	}
}

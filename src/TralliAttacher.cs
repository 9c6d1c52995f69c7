/*
 * Swaps a loose trailer for an attached one. Entering a TAttacher-tagged trigger enables
 * TralliRCC, parents the machine trailer under it, hides it and opens the trailer menu. The detach
 * button reverses this and returns the trailer under Machines.
 */
using UnityEngine;


[System.Serializable]
 public  class TralliAttacher : MonoBehaviour {

	public GameObject TralliRCC;
	public GameObject TralliMachine;
	public GameObject TralliOriginal;
	public GamePlayController gController;
	public GameObject TralliMenu;
	public GameObject TralliConnector;
	public GameObject Machines;


	public virtual void Start () {
	
	}

	public virtual void OnTriggerEnter (Collider other) {

		if (other.gameObject.CompareTag ("TAttacher"))
		{
			TralliRCC.SetActive (true);
			TralliMachine.transform.parent = TralliRCC.transform;
			TralliMachine.SetActive (false);
	
			TralliMenu.SetActive (true);
		

		} 

	}


	public virtual void OnTriggerExit (Collider other) {
		// Any collider leaving, whatever its tag, enables the connector again.
		TralliConnector.SetActive (true);

	}


	public virtual void TralliDettachBtnClick () {
		TralliMenu.SetActive (false);

		TralliRCC.SetActive (false);
		TralliConnector.SetActive (false);
		TralliMachine.SetActive (true);
		TralliMachine.transform.parent = Machines.transform;

	

	}


	public virtual void Main () {
	}
}

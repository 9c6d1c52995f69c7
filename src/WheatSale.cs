/*
 * Handles wheat delivery at a store. A tralliBody-tagged trailer that stays in the trigger starts
 * a parking countdown; when it ends, both vehicles snap to set poses, the store camera replaces
 * the main one and an Unload button appears. Unloading raises the tailgate, drains one unit every
 * 0.1 seconds while shrinking the bar, the pile and the particle alpha, then lowers the tailgate
 * and shows game completion.
 */
using UnityEngine;
[System.Serializable]
 public  class WheatSale : MonoBehaviour {
	
	public GameObject stopImageObj;
	public GameObject parking;
	public GameObject TralliBackSide;
	public GameObject Shade;

	public GamePlayController gController;
	public Transform TTralliPos;
	public Transform TralliPos;
	public bool isVehicleStop;
	public float parkingScale;

	public  GameObject storeCamera;
	public GameObject MainCamera;
	public GameObject UnloadButton;
	public GameObject DisSelectButton;
	public GameObject WParticl;

	public float totalWheat;
	public float CurrentWheat;
	public GameObject TralliWheatStatus;
	public GameObject TralliWheatStatusBg;
	public GameObject TralliWheat;
	public GameObject DriveControlls;
	public PipeController pController;
	public GameObject BlackOut;

	/// <summary>
	/// totalWheat is the capacity that fill fractions are measured against.
	/// </summary>
	public WheatSale () {
		totalWheat=100;
	}

	public virtual void Start () {
		parking.SetActive (false);
		if (stopImageObj)
			stopImageObj.transform.localScale = new Vector3 (parkingScale, 1, 1);

		storeCamera.SetActive (false);

		Shade.SetActive (true);
		UnloadButton.SetActive (false);
		WParticl.SetActive (false);
		this.TralliWheatStatusBg.SetActive (false);
		this.TralliWheatStatus.SetActive (false);

	}

	/// <summary>
	/// This runs on every physics step while a tralliBody-tagged collider stays inside. Only a
	/// trailer that is neither counting down nor taken in yet starts the parking countdown.
	/// </summary>
	public virtual void OnTriggerStay (Collider other) {
		Debug.Log ("name "+other.name);
		if (other.CompareTag ("tralliBody") && !isVehicleStop && !storeCamera.activeSelf) {		
			// parkingScale restarts at zero so the bar fills from empty.
			parkingScale = 0;
			isVehicleStop = true;

			this.UnloadWheat ();
			// Each tick adds 0.01, so the bar reaches 1 after about 100 ticks of 0.05 s, roughly
			// five seconds of standing still.
			InvokeRepeating ("WaitForStop", 0.05f, 0.05f);

		}
	}

	public virtual void BlackOutHandler () {
		BlackOut.SetActive (false);
	}

	public virtual void WaitForStop () {
		parkingScale += 0.01f;

		if (parkingScale >= 1) {
			parkingScale = 0;
			parking.SetActive (false);
			
			isVehicleStop = false;
			CancelInvoke ("WaitForStop");
			BlackOut.SetActive (true);
			Invoke ("BlackOutHandler",0.5f);
			// A kinematic trailer without gravity stays at the snapped pose instead of being moved
			// by physics.
			gController.Tralli.GetComponent <Rigidbody>().isKinematic = true;
			gController.Tralli.GetComponent <Rigidbody>().useGravity = false;
			gController.TractorTralli.transform.position = TTralliPos.transform.position;
			gController.TractorTralli.transform.rotation = TTralliPos.transform.rotation;
		
			gController.Tralli.transform.position = TralliPos.transform.position;
			gController.Tralli.transform.rotation = TralliPos.transform.rotation;
			
			storeCamera.SetActive (true);
			MainCamera.SetActive (false);


			gController.RccMainCanvas.SetActive (false);
			gController.MapCameraRef.SetActive (false);
			DisSelectButton.SetActive (false);

			UnloadButton.SetActive (true);

			Shade.SetActive (false);

			this.TralliWheatStatusBg.SetActive (true);
			this.TralliWheatStatus.SetActive (true);
			DriveControlls.SetActive (false);
			// The load is copied here; draining works on this copy and writes back to
			// PipeController only at zero.
			CurrentWheat = pController.CurrentWheat;

			this.TralliWheatStatus.transform.localScale = new Vector3 (pController.TralliWheatStatus.transform.localScale.x, 1, 1);
		
		}
		// While counting, the parking bar shows progress; after completion isVehicleStop is false,
		// so this step is skipped.
		if (isVehicleStop) {
			parking.SetActive (true);
			stopImageObj.transform.localScale = new Vector3 (parkingScale, 1, 1);		
		}
		
	}

	public virtual void UnloadWheat () {
		
		// Unloading starts once, from the Unload button that the parked trailer is offered.
		if (!UnloadButton.activeSelf)
			return;
		UnloadButton.SetActive (false);
		TralliBackSide.GetComponent<Animation> ().Play ("TralliAnimUp");
		Invoke ("WheatParticl", 2f);


		
	}


	public virtual void WheatParticl () {
		WParticl.SetActive (true);
		InvokeRepeating ("EmptyTralli", 0.1f, 0.1f);
	}


	public virtual void EmptyTralli () {
		CurrentWheat -= 1;
		WheatStatus ();
	}

	public virtual void WheatStatus () {


		// A load above totalWheat skips every update, including the stop at zero, until it is
		// drained down to capacity.
		if (CurrentWheat <= totalWheat) {
			// For example, 50 of 100 gives 0.5, so the bar and pile are at half with full alpha;
			// 10 gives 0.1, below 0.2, so alpha is 0.5, reaching 0 at empty.
			float fillAmount = CurrentWheat / totalWheat;

			if (TralliWheatStatus) {
				TralliWheatStatus.transform.localScale = new Vector3 (fillAmount, 1, 1);
				float wPer = 1;

				if (fillAmount < 0.2f) {
					wPer = fillAmount * 5;
				}
					
				TralliWheat.GetComponent<Renderer>().material.color = new Color (TralliWheat.GetComponent<Renderer>().material.color.r, TralliWheat.GetComponent<Renderer>().material.color.g, TralliWheat.GetComponent<Renderer>().material.color.b, wPer);
				TralliWheat.transform.localScale = new Vector3 (1, fillAmount, 0.7292127f);

				// WParticl needs at least two children, each with a renderer whose material has a
				// _TintColor property.
				GameObject m1 = WParticl.transform.GetChild (0).gameObject;
				GameObject m2 = WParticl.transform.GetChild (1).gameObject;

				m1.GetComponent<Renderer>().material.SetColor ("_TintColor", new Color (255 / 255f, 112 / 255f, 0, wPer));
				m2.GetComponent<Renderer>().material.SetColor ("_TintColor", new Color (255 / 255f, 112 / 255f, 0, wPer));


			}
		
			// Draining stops only at zero, where the remaining count goes back to PipeController
			// and the tailgate lowers two seconds later.
			if (CurrentWheat <= 0) {
				
				TralliWheatStatus.transform.localScale = new Vector3 (0, 1, 1);

				CancelInvoke ("EmptyTralli");
				pController.CurrentWheat = CurrentWheat;
				WParticl.SetActive (false);
				Invoke ("BackLoad", 2);
				
			}
			
		}
	}

	public virtual void BackLoad () {
		
		TralliBackSide.GetComponent<Animation> ().Play ("TralliAnimDown");
		TralliWheatStatusBg.SetActive (false);
		gController.ObjectiveText.text = "Congratulations . . . Level Upgraded ";
		// Game completion follows five seconds after the congratulations text.
		Invoke ("Reset", 5);
	}

	public virtual void Reset () {
		gController.ShowGameComplete ();
	}

	public virtual void OnTriggerExit (Collider other) {
		// Leaving cancels a countdown in progress and resets the bar, so the next entry starts
		// over.
		if (other.CompareTag ("TractorTralli")) {
			parking.SetActive (false);
			isVehicleStop = false;
			parkingScale = 0;
			CancelInvoke ("WaitForStop");
		}
	}


	public virtual void Main () {
	}
	
}

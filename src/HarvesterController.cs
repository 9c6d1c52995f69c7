using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// it will handle everything about palm harvester machine.
/// </summary>
public class HarvesterController : MonoBehaviour
{
    public GameObject	Particl;	//coin particls reference for easy accesing palm coin cutter particls.
    public GameObject	HCutter;	//palm cutter reference for easy accesing palm coin cutter variables and commands.
    public GameObject	Attacher;	//attacher of palm coin cutter reference for easy accesing palm coin cutter attacher variables and commands.
    public GameObject	Machines;	//machine parent reference 
    public GameObject	Pipe;		//machine Pipe reference 
    public GameObject	cutter;		//machine cutter reference 

    public bool			isPipeOut;
    public bool			isCutterAttach;
    public bool			isCutterDown;		//return true if palm machine cutter is down.

    public GameObject	cutterMenu;			//cutter menu reference.
    public GameObject	statusBar;			//when palm gathered amount is showing in status bar.
    public GameObject	statusControll;

    public float		MaxFarmStatus = 100f;
    public float		CurrentFarmStatus;
    public float		CurrentFarmStatusForPipe;
    public float		CropsCultivated	= 0f;
    public ObjectiveTextController			objectiveText;

    public GameObject	Attach;
    public GameObject	deAttach;
    public GameObject	FarmerController;
    public CoinsController	coins;			//We will control the earning coins by using this script
    public GameTaskController gpController;	//We will use this reference to control different game tasks
    public ObjectiveTextController objController;
    public GamePlayController gController;	//PipeController reaches the scene's objects through it

    public int			coinsEarn;
    
    /// <summary>
    /// called first on game start.
    /// it will disable different game objects, set current palm to load in machine, reset cutter to on ground(below machine).
    /// </summary>
    void Start()
    {
        coins = FindObjectOfType<CoinsController>();
        gpController = FindObjectOfType<GameTaskController>();

        cutterMenu.SetActive (false);
        Particl.SetActive (false);
        statusControll.SetActive (false);
        CurrentFarmStatus = CropsCultivated; 
        statusBar.transform.localScale = new Vector3 (0, 1, 1);
        // Same drop then freeze as on detach, so the cutter settles on the ground at start.
        HCutter.GetComponent<Rigidbody> ().isKinematic = false;
        HCutter.GetComponent<Rigidbody> ().useGravity = true;
        Invoke ("CutterReset", 0.7f);
    }

    void Update()
    {
    }

    #region FarmStatus Scales of status bar
     public void FarmStatus()
    {
        Debug.Log("CropsCultivated " + CurrentFarmStatus + " MaxFarmStatus " + MaxFarmStatus);
        // Above MaxFarmStatus the bar is left unchanged; at 50 of 100 the bar is scaled to 0.5 on
        // x.
        if (CurrentFarmStatus <= MaxFarmStatus) 
        {
            float percentage = CurrentFarmStatus / MaxFarmStatus;
            if (statusBar)
            {
                statusBar.transform.localScale = new Vector3 (percentage, 1, 1);
            }
            // At exactly the maximum the percentage is already 1, so this sets the same full scale
            // again.
            if (CurrentFarmStatus >= MaxFarmStatus) 
            {
                statusBar.transform.localScale = new Vector3(1, 1, 1);
            }
            Debug.Log ("percentage " + percentage);
        }
    }
    #endregion

    private void RawMetrials(GameObject WCrop)
    {
        Debug.Log("Crops cutting collection at Raw Materials");
        Debug.Log("WCrops cutting collection at Raw Materials" + WCrop.ToString());
        Debug.Log("Wcrop transform is: " + WCrop);
        // Dropping the crop 2.5 units in local space moves it down, presumably into the hull
        // trigger, which hides objects tagged "Crop".
        WCrop.transform.localPosition = new Vector3(WCrop.transform.localPosition.x, WCrop.transform.localPosition.y - 2.5f, WCrop.transform.localPosition.z);
       
    }


    /// <summary>
    /// this method will update the harvester fill status with the cut crop and, when the harvester is full, switch the task to emptying it and award coins.
    /// </summary>
    /// <param name="wCrop">W crop.</param>
    void CollectCrop (GameObject wCrop)
    {
    
        // The status is taken before the increment at the end, so the bar always lags the count by
        // one crop.
        CurrentFarmStatus = CropsCultivated;
        CurrentFarmStatusForPipe = CropsCultivated;
        FarmStatus ();
        RawMetrials(wCrop);
        Debug.Log("CropsCultivated " + CropsCultivated + " min crops to Cultivate " + MaxFarmStatus);
        // With MaxFarmStatus 100, this is reached on the 101st crop, when CropsCultivated is still
        // 100, and coins are awarded once before the count moves past the limit.
        if (CropsCultivated >= MaxFarmStatus) 
        {
         
            objectiveText.ObjectiveText.text = "The Combine Harvester is full. Go Near Tractor Tralli. Click Pipe button and empty it.";
            statusControll.SetActive (false);
            gpController.tasks[gpController.TaskNo].isHarvesting = false;
            gpController.tasks[gpController.TaskNo].isEmptyingHarvester = true;
            gpController.ArrowHelp.TralliArrow.SetActive(true);
            gpController.mapHandler.Tralli.ShowItem();
       
            gpController.mapHandler.MyField.HideItem();
            CoinsController();
        }
        // After the full branch the count becomes 101, which blocks further collection in
        // OnTriggerEnter.
        CropsCultivated++;  
    }

    public void CoinsController()
    {
        // The coin amount is handed to CoinsController, which starts its own timer.
        coins.CoinsIncrement = coinsEarn;
        coins.StartTimer = true;
        coins.coinsImage.enabled = true;
    }

    /// <summary>
    /// by this method we can reset the rigidbody's isKinematic value to its original condition.
    /// </summary>
    void CutterReset()
    {
        HCutter.GetComponent<Rigidbody> ().isKinematic = true;
        HCutter.GetComponent<Rigidbody> ().useGravity = false;
    }


    /// <summary>
    /// called when an object collide with this trigger object.
    /// </summary>
    /// <param name="other">reference of other.</param>
    void OnTriggerEnter (Collider other)
    {
        // Crops are only counted while the cutter is lowered, and the count check lets one more
        // crop in at exactly MaxFarmStatus so that the full branch in CollectCrop can fire.
        if (other.gameObject.CompareTag ("DrillCrop") && isCutterDown && CropsCultivated <= MaxFarmStatus) {
            CollectCrop (other.gameObject);
            // Retagging to "Crop" stops the same object from being collected twice and lets the
            // hull trigger hide it.
            other.gameObject.tag = "Crop";
            Invoke ("particlShow", 0.5f);
        } 
    }

    void OnTriggerStay (Collider other)
    {
        // The cutter menu is offered only while vehicle number 0 is selected.
        if (other.gameObject.CompareTag ("CutterAttacher") && FarmerController.GetComponent<FarmerController>().SelectedVehicleNo == 0) 
        {
            cutterMenu.SetActive (true);
            // At exactly MaxFarmStatus neither branch runs, so the status control keeps whatever
            // state it had.
            if (CropsCultivated < MaxFarmStatus) 
			{
				statusControll.SetActive (true);
			} 
			else if (CropsCultivated > MaxFarmStatus) 
			{
				statusControll.SetActive (false);
			}
        }
    }

    void OnTriggerExit (Collider other)
    {
        // Leaving the attacher closes the menu only when the cutter is not attached, so the menu
        // stays while driving with it.
        if (!isCutterAttach && other.gameObject.CompareTag ("CutterAttacher")) 
        {
            cutterMenu.SetActive (false);
            statusControll.SetActive (false);
            gpController.HCutterMenu.GetComponent<Animator> ().enabled = false;
        }
    }

    /// <summary>
    /// call when machine pipe button clicked.
    /// </summary>
    public void PipeButtonClick()
    {
        // A pipe animation that is still playing blocks the toggle, so isPipeOut matches the last
        // animation started.
        if (!isPipeOut && !Pipe.GetComponent<Animation> ().IsPlaying ("HPipeInAnim")) {
            Pipe.GetComponent<Animation> ().Play ("HPipeOutAnim");
            isPipeOut = true;
        } else if (!Pipe.GetComponent<Animation> ().IsPlaying ("HPipeOutAnim")) {
            Pipe.GetComponent<Animation> ().Play ("HPipeInAnim");
            isPipeOut = false;
        }

    }

    /// <summary>
    /// Cutters the de attach button click. use to attach or deattach palm cutter.
    /// </summary>
    public void CutterDeAttachBtnClick()
    {
        if (!isCutterAttach) {
            isCutterAttach = true;
            gpController.TractorCollider.SetActive (false);
            gpController.MachineCollidr.SetActive (true);
            // Parenting first and copying the attacher pose makes the cutter follow the attacher
            // animations.
            HCutter.transform.parent = Attacher.transform;
            HCutter.transform.position = Attacher.transform.position;
            HCutter.transform.rotation = Attacher.transform.rotation;
            Attacher.GetComponent<Animation> ().Play ("CutterUpAnim");
            // Attaching always leaves the cutter raised, matching the CutterUpAnim just played.
            isCutterDown = false;
            HCutter.GetComponent<Rigidbody> ().isKinematic = true;
            HCutter.GetComponent<Rigidbody> ().useGravity = false;
            Attach.SetActive (false);
            deAttach.SetActive (true);
            gpController.helpController.HelpController (gpController.TaskNo);
        } else {
            // Running raise or lower animations are stopped before detaching so they do not move
            // the cutter after it is re-parented.
            if (Attacher.GetComponent<Animation> ().IsPlaying ("CutterUpAnim") || Attacher.GetComponent<Animation> ().IsPlaying ("CutterDownAnim")) {
                Attacher.GetComponent<Animation> ().Stop ();
            }
            if (cutter.GetComponent<Animation> ().IsPlaying ("CutterRotating")) {
                cutter.GetComponent<Animation> ().Stop ("CutterRotating");
            }
            // A pending DownCutter would restart the rotation on a detached cutter.
            CancelInvoke ("DownCutter");
            isCutterAttach = false;
            gpController.TractorCollider.SetActive (true);
            gpController.MachineCollidr.SetActive (false);
            HCutter.transform.parent = Machines.transform;
            isCutterDown = false;
            gpController.HCutterMenu.GetComponent<Animator> ().enabled = false;
            // The cutter is released to fall under gravity, then CutterReset freezes it 0.7
            // seconds later.
            HCutter.GetComponent<Rigidbody> ().isKinematic = false;
            HCutter.GetComponent<Rigidbody> ().useGravity = true;
            Invoke ("CutterReset", 0.7f);
            deAttach.SetActive (false);
            Attach.SetActive (true);
        }
    }

    /// <summary>
    /// call when coin cutter up down buttons are clicked.
    /// </summary>
    public void CutterupDownClick()
    {
        if (isCutterAttach) 
        {       
            if(!isCutterDown)
            {
                // Clicks during either raise or lower animation are ignored so the flag cannot
                // disagree with the animation.
                if(!Attacher.GetComponent<Animation> ().IsPlaying ("CutterUpAnim") && !Attacher.GetComponent<Animation> ().IsPlaying ("CutterDownAnim"))
                {
                    Attacher.GetComponent<Animation> ().Play ("CutterDownAnim");
                    // isCutterDown is set at once, so crops can be collected during the one second
                    // before rotation starts.
                    isCutterDown = true;
                    Invoke("DownCutter",1f);
                }
            }
            else if(!Attacher.GetComponent<Animation> ().IsPlaying ("CutterUpAnim") && !Attacher.GetComponent<Animation> ().IsPlaying ("CutterDownAnim"))
            {
                Attacher.GetComponent<Animation>().Play ("CutterUpAnim");
                cutter.GetComponent<Animation>().Stop("CutterRotating");
                isCutterDown = false;
            }
        }
    }

    void DownCutter()
    {
        cutter.GetComponent<Animation> ().Play ("CutterRotating");
    }
        
    #region particls

    void particlShow()
    {
        // The active check keeps overlapping hits from scheduling extra hides; one burst lasts 3
        // seconds.
        if (Particl && !Particl.activeSelf) 
        {
            Particl.SetActive (true);
            Invoke ("particlHide", 3f);
        }
    }

    void particlHide()
    {
        Particl.SetActive (false);
    }
            
    #endregion

    void StatusBarIndicationShow()
    {
        Invoke ("StatusBarIndicationHide", 3f);
    }

    void StatusBarIndicationHide()
    {
    }
}

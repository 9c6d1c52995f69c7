/*
 * Lets the player hitch a spray tank to the tractor and spray crops. At start the tank drops under
 * physics for 0.7 s and is then frozen by SprayTankReset. While the tractor's attacher stays in
 * the trigger, the attach button shows. SprayAttachBtnClick toggles between hitched (parented to
 * the attacher, lifted by animation, shower button offered) and unhitched. With the shower on,
 * each "SprayCrop" touched is recoloured and counted by SprayCropStatus, which fills a status bar
 * and ends the level at the level's minimum.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class SprayMachineController : MonoBehaviour
{
    /// <summary>
    /// True while the tank is parented to the attacher; it suppresses the attach prompt in the
    /// trigger handlers.
    /// </summary>
    bool isSprayAttach;

    bool isSprayShowerOn;

    public GameObject SprayMachine;

    public GameObject SprayAttacher;

    public GameObject SprayShower;

    public GameObject Machines;

    public GameObject sprayBtn;

    public GameObject close;

    public GameObject open;

    public GameObject sprayShowerBtn;

    public GamePlayController gController;

    public Material SprayMaterial;

    /// <summary>
    /// Crops sprayed so far; the status uses this plus one for the crop being processed.
    /// </summary>
    public int cropSprayCount;
    public int CurrentFarmStatus;

    public float MaxFarmStatus;



    public GameObject statusBar;
    public GameObject statusControll;

    public SprayMachineController()
    {
       

        // Default divisor, replaced by the level's minimum in Start and on every SprayCropStatus
        // call.
        MaxFarmStatus = 100;
    }
    public virtual void Start()
    {
        isSprayAttach = false;
        isSprayShowerOn = false;
        sprayBtn.SetActive(false);

        close.SetActive(false);
        open.SetActive(false);
        sprayShowerBtn.SetActive(false);
        statusControll.SetActive(false);
        SprayShower.SetActive(false);

        gController.SelectedLevelInfo.GreenCrops.SetActive(false);

        // Only spraying levels show the green crops and a red, empty status bar.
        if (gController.SelectedLevelInfo.doesSpray)
        {
           
            statusBar.GetComponent<Image>().color = new Color(1, 0, 0, 1);
            gController.SelectedLevelInfo.GreenCrops.SetActive(true);

            CurrentFarmStatus = cropSprayCount;
            MaxFarmStatus = gController.SelectedLevelInfo.MinCropsToSpray;
            statusBar.transform.localScale = new Vector3(0, 1f, 1f);
        }
        SprayMachine.GetComponent<Rigidbody>().isKinematic = false;
        SprayMachine.GetComponent<Rigidbody>().useGravity = true;
        // Gives the dropped tank time to settle before it is frozen in place.
        Invoke("SprayTankReset", 0.7f);
    }
    void SprayTankReset()
    {
        SprayMachine.GetComponent<Rigidbody>().isKinematic = true;
        SprayMachine.GetComponent<Rigidbody>().useGravity = false;
        SprayAttacher.SetActive(true);
    }
    public virtual void OnTriggerStay(Collider other)
    {
        Debug.Log("OnTriggerStay");
        // This runs on every physics step while the attacher overlaps, so the prompt keeps
        // showing. The close icon is the one shown before hitching.
        if (isSprayAttach == false && other.gameObject.CompareTag("TAttacher"))
        {
            sprayBtn.SetActive(true);
            close.SetActive(true);
            open.SetActive(false);
            if(gController.SelectedLevelInfo.doesSpray)
            statusControll.SetActive(true);
        }

        if (other.gameObject.CompareTag("SprayCrop") && isSprayShowerOn == true)
        {
            SprayCrops(other.gameObject);
            // Destroying the collider component rather than the object keeps the recoloured crop
            // visible but stops it triggering again, so each crop counts once.
            Destroy(other);
        }
    }
    public virtual void SprayCrops(GameObject SCrop)
    {

        // The crop's first child must have at least four children with Renderers; each of them
        // gets SprayMaterial.
        GameObject obj = SCrop.transform.GetChild(0).gameObject;

        obj.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = SprayMaterial;

        obj.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = SprayMaterial;

        obj.transform.GetChild(2).gameObject.GetComponent<Renderer>().material = SprayMaterial;

        obj.transform.GetChild(3).gameObject.GetComponent<Renderer>().material = SprayMaterial;

        SprayCropStatus();
    }
    public virtual void OnTriggerExit(Collider other)
    {
        if (isSprayAttach == false && other.gameObject.CompareTag("TAttacher"))
        {
            sprayBtn.SetActive(false);
            close.SetActive(false);
            open.SetActive(false);

            if (gController.SelectedLevelInfo.doesSpray)
            statusControll.SetActive(false);
        }

    }
    public virtual void SprayAttachBtnClick()
    {

        if (isSprayAttach == false)
        {
            isSprayAttach = true;
            // Parenting makes the tank follow the attacher, and copying the pose seats it exactly
            // on it.
            SprayMachine.transform.parent = SprayAttacher.transform;

            SprayMachine.transform.position = SprayAttacher.transform.position;
            SprayMachine.transform.rotation = SprayAttacher.transform.rotation;
            SprayAttacher.GetComponent<Animation>().Play("SprayUpAnim");
            sprayShowerBtn.SetActive(true);

            SprayMachine.GetComponent<Rigidbody>().isKinematic = true;
            SprayMachine.GetComponent<Rigidbody>().useGravity = false;

            close.SetActive(false);
            open.SetActive(true);
            if (gController.SelectedLevelInfo.doesSpray == true)
            {

                // Levels 5 and 13 get their own objective text and map guidance once the tank is
                // hitched.
                if (PlayerPrefs.GetInt("LevelNo") == 5)
                {
                    gController.ObjectiveText.text = "Go and Spray Chemicals on your Crops for Pest Control";
                    gController.HideLastSelectedMapPoint();
                    gController.DisableArrowsWithIndex(1);
                }
                if (PlayerPrefs.GetInt("LevelNo") == 13)
                {
                    gController.ObjectiveText.text = "Spray Chemicals on Both Fields for Pest Control";
                    gController.HideLastSelectedMapPoint();
                    gController.DisableArrowsWithIndex(1);
                }

            }

        }
        else
        {
            // Unhitching returns the tank to the Machines parent and switches the shower off. The
            // tank then falls under physics until it is frozen again 0.7 s later.
            gController.DisableArrowsWithIndex(1);
            isSprayAttach = false;
            SprayMachine.transform.parent = Machines.transform;
            sprayShowerBtn.SetActive(false);
            isSprayShowerOn = false;
            SprayShower.SetActive(false);
            SprayMachine.GetComponent<Rigidbody>().isKinematic = false;
            SprayMachine.GetComponent<Rigidbody>().useGravity = true;

            Invoke("SprayTankReset", 0.7f);

            close.SetActive(true);
            open.SetActive(false);
        }
    }
    public virtual void SprayShowerClick()
    {
        if (isSprayShowerOn == false)
        {
            isSprayShowerOn = true;
            SprayShower.SetActive(true);
        }
        else
        {
            isSprayShowerOn = false;
            SprayShower.SetActive(false);
        }
    }
    public virtual void SprayCropStatus()
    {
        // The status counts this crop too, so with MinCropsToSpray at 10 the 10th crop completes.
        CurrentFarmStatus = cropSprayCount + 1;
        MaxFarmStatus = gController.SelectedLevelInfo.MinCropsToSpray;
        FarmStatus();
        Debug.Log("CropsCultivated " + CurrentFarmStatus + " min crops to Cultivate " + MaxFarmStatus);

        // The completion call is delayed 1 s so the objective text shows first.
        if (CurrentFarmStatus >= MaxFarmStatus)
        {
            gController.ObjectiveText.text = "Congratulations . . . Level Upgraded ";
            Invoke("SprayGameCompleted", 1f);
        }

        cropSprayCount++;
    }
    public virtual void SprayGameCompleted()
    {
        gController.ShowGameComplete();
    }
    public virtual void FarmStatus()
    {

        Debug.Log("CropsCultivated " + CurrentFarmStatus + " MaxFarmStatus " + MaxFarmStatus);
        // Past the maximum the bar is left as it was, already full.
        if (CurrentFarmStatus > MaxFarmStatus)
            return;
        // CurrentFarmStatus is an int but MaxFarmStatus is a float, so this divides as floats: 3
        // of 10 gives 0.3.
        float per = CurrentFarmStatus / MaxFarmStatus;


        if (statusBar)
            statusBar.transform.localScale = new Vector3(per, 1f, 1f);
        if (CurrentFarmStatus >= MaxFarmStatus)
            statusBar.transform.localScale = new Vector3(1f, 1f, 1f);
        Debug.Log("percentage " + per);
    }

}

/*
 * Selling point for a parked vehicle. An object tagged "TractorTralli" entering the trigger starts
 * WaitForStop every 0.05 s, which grows a parking bar; leaving resets it. When the bar fills, the
 * van or the tractor and trailer are frozen and snapped to fixed marks. The view then switches to
 * the selling camera with the driving UI hidden and the sellers shown. After 3.5 s the level is
 * reported complete through the gameplay controller.
 */
using System;
using UnityEngine;

[Serializable]
public class SellingWheat : MonoBehaviour
{
    public GameObject stopImageObj;
    public GameObject parking;

    public GameObject Shade;

    public GamePlayController gController;
    public bool isVehicleStop;
    /// <summary>
    /// Progress of the stop bar from 0 to 1, applied as its x scale.
    /// </summary>
    public float parkingScale;

    public Transform TTralliPos;
    public Transform TralliPos;
    public Transform VanPos;

    public GameObject sellingCamera;
    public GameObject MainCamera;
    public GameObject UnloadButton;

    public GameObject DisSelectButton;

    public GameObject DriveControlls;

    public GameObject SellMan;
    public GameObject SellPeople;
    public GameObject tractorTralliMan;


    public bool isWheatSell;

    public virtual void Start()
    {
        parking.SetActive(false);
        if (stopImageObj)
            stopImageObj.transform.localScale = new Vector3(parkingScale, 1f, 1f);

        sellingCamera.SetActive(false);

        SellMan.SetActive(false);
        SellPeople.SetActive(false);
    }

    public virtual void Update()
    {

    }

    public virtual void OnTriggerEnter(Collider other)
    {

        Debug.Log("name " + other.name);
        if (other.CompareTag("TractorTralli"))
        {
            parkingScale = 0;
            isVehicleStop = true;
            // Each 0.05 s tick adds 0.01, so a full bar needs about 100 ticks, roughly 5 s of
            // staying inside.
            InvokeRepeating("WaitForStop", 0.05f, 0.05f);

        }


    }
    public virtual void WaitForStop()
    {

        parkingScale = parkingScale + 0.01f;
        if (parkingScale >= 1f)
        {
            parkingScale = 0;
            parking.SetActive(false);
            isVehicleStop = false;
            CancelInvoke("WaitForStop");

            // Animal or egg sales take precedence. The wheat branch runs only when neither is set,
            // and with no flag set nothing is moved.
            if (gController.isAnimalsSell || gController.isEggsSell)
            {
                // Kinematic with gravity off, so physics does not disturb the snapped pose.
                gController.Van.GetComponent<Rigidbody>().isKinematic = true;
                gController.Van.GetComponent<Rigidbody>().useGravity = false;

                gController.Van.transform.position = VanPos.transform.position;
                gController.Van.transform.rotation = VanPos.transform.rotation;
            }
            else if (gController.isWheatSell)
            {
                gController.Tralli.GetComponent<Rigidbody>().isKinematic = true;
                gController.Tralli.GetComponent<Rigidbody>().useGravity = false;

                gController.TractorTralli.GetComponent<Rigidbody>().isKinematic = true;
                gController.TractorTralli.GetComponent<Rigidbody>().useGravity = false;

                // The tractor and the trailer are each placed at their own mark.
                gController.TractorTralli.transform.position = TTralliPos.transform.position;
                gController.TractorTralli.transform.rotation = TTralliPos.transform.rotation;

                gController.Tralli.transform.position = TralliPos.transform.position;
                gController.Tralli.transform.rotation = TralliPos.transform.rotation;
            }

            sellingCamera.SetActive(true);
            MainCamera.SetActive(false);
            UnloadButton.SetActive(true);
            Shade.SetActive(false);
            DriveControlls.SetActive(false);
            DisSelectButton.SetActive(false);
            gController.RccMainCanvas.SetActive(false);
            gController.GameControlCanvas.SetActive(false);
            gController.MapCameraRef.SetActive(false);
            
            gController.ObjectiveText.text = "Congratulations . . . Level Upgraded ";
            // Completion waits 3.5 s so the selling scene is seen first.
            Invoke("SellWheats", 3.5f);

            SellMan.SetActive(true);
            SellPeople.SetActive(true);
            tractorTralliMan.SetActive(false);

        }
        // While counting, the parking sign shows the current progress. After completion
        // isVehicleStop is already false, so the sign stays hidden.
        if (isVehicleStop)
        {
            parking.SetActive(true);
            stopImageObj.transform.localScale = new Vector3(parkingScale, 1f, 1f);
        }
    }

    public virtual void OnTriggerExit(Collider other)
    {

        if (other.CompareTag("TractorTralli"))
        {
            parking.SetActive(false);
            isVehicleStop = false;
            parkingScale = 0;
            // Leaving cancels the countdown, so the next entry starts again from zero.
            CancelInvoke("WaitForStop");

        }

    }
    public virtual void SellWheats()
    {
        gController.ShowGameComplete();
    }
}

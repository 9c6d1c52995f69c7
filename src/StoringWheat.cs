/*
 * Wheat store house where a loaded trailer parks and unloads. A "tralliBody" entering or staying
 * in the trigger starts WaitForStop, a 0.05 s countdown that fills a parking bar. When it is full,
 * the tractor and trailer are snapped into place behind a short blackout, the store camera and
 * Unload button appear, and the load is copied from PipeController. UnloadWheat tips the trailer,
 * then EmptyTralli drains one unit per 0.1 s through WheatStatus. At zero the amount goes back to
 * PipeController, the trailer lowers and the level completes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class StoringWheat : MonoBehaviour
{
    public GameObject stopImageObj;
    public GameObject parking;

    public GameObject TralliBackSide;

    public GameObject Shade;

    public GamePlayController gController;

    public Transform TTralliPos;
    public Transform TralliPos;




    public bool isVehicleStop;
    /// <summary>
    /// Stop-bar progress from 0 to 1, shown as the sign's x scale.
    /// </summary>
    public float parkingScale;

    public GameObject storeCamera;
    public GameObject MainCamera;
    public GameObject UnloadButton;

    public GameObject DisSelectButton;
    public GameObject WParticl;


    /// <summary>
    /// Capacity used for the unload fraction, set to 100 by the constructor.
    /// </summary>
    public float totalWheat;
    public float CurrentWheat;
    public GameObject TralliWheatStatus;
    public GameObject TralliWheatStatusBg;
    public GameObject TralliWheat;

    public GameObject DriveControlls;

    public PipeController pController;

    public GameObject BlackOut;
    public StoringWheat()
    {

        totalWheat = 100;
    }
    public virtual void Start()
    {
        parking.SetActive(false);
        if (stopImageObj)
            stopImageObj.transform.localScale = new Vector3(parkingScale, 1f, 1f);

        storeCamera.SetActive(false);
        Shade.SetActive(true);
        UnloadButton.SetActive(false);

        WParticl.SetActive(false);
        TralliWheatStatusBg.SetActive(false);
        TralliWheatStatus.SetActive(false);
    }

    public virtual void OnTriggerEnter(Collider other)
    {

        Debug.Log("name " + other.name);
        if (other.CompareTag("tralliBody"))
        {
            parkingScale = 0;
            isVehicleStop = true;
            InvokeRepeating("WaitForStop", 0.05f, 0.05f);
        }

    }
    public virtual void OnTriggerStay(Collider other)
    {

        Debug.Log("name " + other.name);
        // Only a trailer that is neither counting down nor taken in yet starts the countdown, so it
        // is not restarted on every physics step.
        if (other.CompareTag("tralliBody") && !isVehicleStop && !storeCamera.activeSelf)
        {
            parkingScale = 0;
            isVehicleStop = true;
            UnloadWheat();

            InvokeRepeating("WaitForStop", 0.05f, 0.05f);

       }

    }
    public virtual void BlackOutHandler()
    {
        BlackOut.SetActive(false);
    }
    public virtual void WaitForStop()
    {

        // About 100 ticks of 0.05 s, roughly 5 s, fill the bar.
        parkingScale = parkingScale + 0.01f;
        if (parkingScale >= 1f)
        {
            parkingScale = 0;
            parking.SetActive(false);
            isVehicleStop = false;
            CancelInvoke("WaitForStop");
            // BlackOutHandler clears the blackout after 0.5 s, covering the snap to the parking
            // marks.
            BlackOut.SetActive(true);
            Invoke("BlackOutHandler", 0.5f);

            gController.Tralli.GetComponent<Rigidbody>().isKinematic = true;
            gController.Tralli.GetComponent<Rigidbody>().useGravity = false;

            gController.TractorTralli.transform.position = TTralliPos.transform.position;
            gController.TractorTralli.transform.rotation = TTralliPos.transform.rotation;

            gController.Tralli.transform.position = TralliPos.transform.position;
            gController.Tralli.transform.rotation = TralliPos.transform.rotation;

            storeCamera.SetActive(true);
            MainCamera.SetActive(false);
            gController.RccMainCanvas.SetActive(false);
            gController.MapCameraRef.SetActive(false);
            DisSelectButton.SetActive(false);
            UnloadButton.SetActive(true);
            Shade.SetActive(false);

            TralliWheatStatusBg.SetActive(true);
            TralliWheatStatus.SetActive(true);
            DriveControlls.SetActive(false);

            // Both the amount and the bar width carry over from loading, so unloading starts where
            // loading stopped.
            CurrentWheat = pController.CurrentWheat;
            TralliWheatStatus.transform.localScale = new Vector3(pController.TralliWheatStatus.transform.localScale.x, 1f, 1f);
        }
        if (isVehicleStop)
        {
            parking.SetActive(true);
            stopImageObj.transform.localScale = new Vector3(parkingScale, 1f, 1f);
        }
    }

    public virtual void UnloadWheat()
    {
        // Unloading starts once, from the Unload button that the parked trailer is offered.
        if (!UnloadButton.activeSelf)
            return;
        UnloadButton.SetActive(false);
        TralliBackSide.GetComponent<Animation>().Play("TralliAnimUp");
        // The particle stream waits 2 s for the tip-up animation.
        Invoke("WheatParticl", 2f);
    }
    public virtual void WheatParticl()
    {

        WParticl.SetActive(true);

        // From 100 units, 100 ticks of 0.1 s empty the trailer in about 10 s.
        InvokeRepeating("EmptyTralli", 0.1f, 0.1f);

    }
    public virtual void EmptyTralli()
    {
        CurrentWheat = CurrentWheat - 1f;
        WheatStatus();

    }
    public virtual void WheatStatus()
    {

        if (CurrentWheat > totalWheat)
            return;

        float per = CurrentWheat / totalWheat;

        if (TralliWheatStatus)
        {
            TralliWheatStatus.transform.localScale = new Vector3(per, 1f, 1f);

            float transluency = 1f;
            // Same fade as loading: below 0.2, alpha is per × 5, so 0.1 gives 0.5.
            if (per < 0.2f)
            {
                transluency = per * 5;

            }
            TralliWheat.GetComponent<Renderer>().material.color = new Color(TralliWheat.GetComponent<Renderer>().material.color.r, TralliWheat.GetComponent<Renderer>().material.color.g, TralliWheat.GetComponent<Renderer>().material.color.b, transluency);
            TralliWheat.transform.localScale = new Vector3(1f, per, 0.7292127f);
            GameObject wObj = WParticl.transform.GetChild(0).gameObject;
            GameObject tPrefab = WParticl.transform.GetChild(1).gameObject;

            // The particles keep a fixed RGB but take the same alpha as the grain mesh, so the
            // stream fades with the load.
            wObj.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(1f, 0.4392157f, 0f, transluency));

            tPrefab.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(1f, 0.4392157f, 0f, transluency));
        }

        // Once the trailer is empty, draining stops and the zero load is written back to
        // PipeController, so the trailer can be filled again.
        if (CurrentWheat <= 0)
        {
            TralliWheatStatus.transform.localScale = new Vector3(0, 1f, 1f);
            CancelInvoke("EmptyTralli");
            pController.CurrentWheat = CurrentWheat;

            WParticl.SetActive(false);
            // 2 s later the tipper lowers, and 5 s after that the level is reported complete.
            Invoke("BackLoad", 2f);
        }
    }
    public virtual void BackLoad()
    {
        TralliBackSide.GetComponent<Animation>().Play("TralliAnimDown");
        TralliWheatStatusBg.SetActive(false);
        gController.ObjectiveText.text = "Congratulations . . . Level Upgraded ";
        Invoke("Reset", 5f);
    }
    public virtual void Reset()
    {
        gController.ShowGameComplete();
    }
    public virtual void OnTriggerExit(Collider other)
    {

        // Only an object tagged "TractorTralli" leaving the trigger cancels the countdown.
        if (other.CompareTag("TractorTralli"))
        {
            parking.SetActive(false);
            isVehicleStop = false;
            parkingScale = 0;
            CancelInvoke("WaitForStop");

        }

    }

}

/*
 * Fills a trailer with harvested wheat while the harvester pipe is out over it. When a
 * "tralliBody" object enters the trigger, particlupShow runs 0.5 s later. It shows the grain
 * stream and status bar and starts LoadTralli repeating every 0.15 s. Each tick adds one unit, may
 * flag the harvester as full, and redraws the bar and grain meshes through WheatStatus. Leaving
 * the trigger cancels both scheduled calls. CurrentWheat is shared: StoringWheat reads it when the
 * trailer parks and writes it back after unloading.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class PipeController : MonoBehaviour
{
    public HarvesterController cropCutterController;

    public GameObject Particlup;
    /// <summary>
    /// Capacity that CurrentWheat is divided by; with 100, filling takes 100 ticks of 0.15 s, about
    /// 15 s.
    /// </summary>
    public float totalWheat;
    public float CurrentWheat;


    public GameObject TralliWheatStatus;
    public GameObject TralliWheatStatusBg;
    public GameObject TralliWheat;
    public GameObject OriginalTralliWheat;


    // Use this for initialization
    public virtual void Start()
    {

        if (Particlup)
            Particlup.SetActive(false);

        TralliWheatStatus.SetActive(false);
        TralliWheatStatusBg.SetActive(false);

        // The bar starts at zero width, and both grain meshes start flat in height and hidden
        // until the first load tick.
        TralliWheatStatus.transform.localScale = new Vector3(0, 1f, 1f);

        TralliWheat.transform.localScale = new Vector3(1f, 0, 0.7292127f);
        OriginalTralliWheat.transform.localScale = new Vector3(1f, 0, 0.7292127f);

        TralliWheat.SetActive(false);
        OriginalTralliWheat.SetActive(false);
    }
    public virtual void particlupShow()
    {
        if (Particlup)
        {
            Particlup.SetActive(true);
            TralliWheatStatus.SetActive(true);
            TralliWheatStatusBg.SetActive(true);
            // This only runs when Particlup is assigned, so without it no loading ever starts.
            LoadWheat();
        }
    }
    public virtual void particlupHide()
    {
        Particlup.SetActive(false);
    }
    public virtual void OnTriggerEnter(Collider other)
    {
        Debug.Log("On trigger enter: ");
        // Loading only begins when the trailer is under the pipe, the pipe is out and the load is
        // below 100.
        if (other.gameObject.CompareTag("tralliBody") && CurrentWheat < 100 && cropCutterController.isPipeOut)
        {
            Debug.Log("Inside On trigger enter: ");
            Invoke("particlupShow", 0.5f);

        }


    }
    public virtual void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("tralliBody"))
        {
            Particlup.SetActive(false);
            // This stops the pending start and the repeating LoadTralli but keeps CurrentWheat, so
            // re-entering resumes from the same amount.
            CancelInvoke("particlupShow");
            CancelInvoke("LoadTralli");
            TralliWheatStatusBg.SetActive(false);
        }


    }
    public virtual void LoadWheat()
    {
        // The first tick comes after 0.15 s, then one every 0.15 s until trigger exit or
        // WheatStatus cancels it on full.
        InvokeRepeating("LoadTralli", 0.15f, 0.15f);
    }
    public virtual void LoadTralli()
    {
        CurrentWheat = CurrentWheat + 1;
        Debug.Log("CurrentWheat " + CurrentWheat + " WheatStorePlace " + (!cropCutterController.gController.WheatStorePlace.activeSelf));
        // Past 5 units the store place is switched on once; the activeSelf check keeps the
        // objective text from being rewritten on later ticks.
        if (CurrentWheat > 5 && !cropCutterController.gController.WheatStorePlace.activeSelf)
        {
            cropCutterController.gController.WheatStorePlace.SetActive(true);
            cropCutterController.gController.ObjectiveText.text = "THE COMBINE HARVESTER IS FULL... Store Your Wheat Trolly in Wheat Store House ";
        }
        WheatStatus();
    }
    public virtual void WheatStatus()
    {
        Debug.Log("CurrentWheat " + CurrentWheat + " totalWheat " + totalWheat);
        // Above capacity nothing is redrawn.
        if (CurrentWheat > totalWheat) return;

        // Fraction filled, used both as bar width and grain height; for example 25 of 100 gives
        // 0.25.
        float per = CurrentWheat / totalWheat;


        if (TralliWheatStatus)
        {
            TralliWheatStatus.transform.localScale = new Vector3(per, 1f, 1f);

            TralliWheat.SetActive(true);
            OriginalTralliWheat.SetActive(true);
            float transluency = 1f;
            // Below 0.2 the grain fades in with alpha per × 5, so 0.04 gives 0.2; from 0.2 upward
            // it is opaque.
            if (per < 0.2f)
            {
                transluency = per * 5;

            }
            TralliWheat.GetComponent<Renderer>().material.color = new Color(TralliWheat.GetComponent<Renderer>().material.color.r, TralliWheat.GetComponent<Renderer>().material.color.g, TralliWheat.GetComponent<Renderer>().material.color.b, transluency);
            TralliWheat.transform.localScale = new Vector3(1f, per, 0.7292127f);

            OriginalTralliWheat.GetComponent<Renderer>().material.color = new Color(OriginalTralliWheat.GetComponent<Renderer>().material.color.r, OriginalTralliWheat.GetComponent<Renderer>().material.color.g, OriginalTralliWheat.GetComponent<Renderer>().material.color.b, transluency);
            OriginalTralliWheat.transform.localScale = new Vector3(1f, per, 0.7292127f);
            Debug.Log("Percentage " + per + " Transparency " + transluency + " value " + per);
        }

        // On reaching capacity the bar is forced full, loading stops and the stream hides.
        // CurrentWheat is pinned at 100, which also blocks a new start in OnTriggerEnter.
        if (CurrentWheat >= totalWheat)
        {
            TralliWheatStatus.transform.localScale = new Vector3(1f, 1f, 1f);
            CancelInvoke("LoadTralli");
            CurrentWheat = 100;
            Particlup.SetActive(false);

        }
    }

}

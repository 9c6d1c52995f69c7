/*
 * Darkens the crop material a little every t seconds while the farm is below its maximum status.
 * It warns the player as the colour dims and declares the crops ruined at the dark limit.
 */
using UnityEngine;
using UnityEngine.UI;

public class CropsDamage : MonoBehaviour
{
	public float time;
	public Material WheatMat;
	public float r;
	public float t;
	public ObjectiveTextController objText;
	public GameObject harvestController;

	// Use this for initialization
	void  Start ()
	{
		WheatMat.color = new Color32(255,255,255,255);
		r = WheatMat.color.r;
		InvokeRepeating("ChangingColor",t,t);
	}

	// Update is called once per frame
	void  Update ()
	{
				
	}

	void ChangingColor()
	{
		if (harvestController.GetComponent<HarvesterController>().CurrentFarmStatusForPipe < harvestController.GetComponent<HarvesterController>().MaxFarmStatus)
		{
		Debug.Log ("Crops not cultivated yet........");
		float g =WheatMat.color.g;
		float b =WheatMat.color.b;
		if (r >= 0.36f && g >= 0.36f && b >= 0.36f)
		{
			r = r - 0.01f;
			g = g - 0.01f;
			b = b - 0.01f;
		}
		
		// Starting from white, red reaches 0.8 after about 20 ticks and drops below 0.7 after
		// about 30, so the warning shows in between.
		if (r <= 0.8f && r >= 0.7f)
		{
			objText.ObjectiveText.text = "Your crops are ruining ... harvest your crops before your loss";
		}
		else if (r <= 0.36f && g <= 0.36 && b <= 0.36f)
		{
			objText.ObjectiveText.text = "Your crops are ruined .... Now you cant store ... waste them by using hullll machine...";
			// CancelInvoke stops every repeating call on this component, so the darkening ends for
			// good.
			CancelInvoke();
		}
		WheatMat.color = new Color(r, g, b);
		}
	}
}

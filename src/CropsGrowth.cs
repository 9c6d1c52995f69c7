/*
 * Grows the crop mesh taller in steps, then ripens its material colour in steps. The colour
 * coroutine starts only when growth ends, and Update logs every frame once both flags are false.
 */
using UnityEngine;
using System.Collections;

public class CropsGrowth : MonoBehaviour
{
	public float time;
	public GameObject crops;
	public float y;
	public Material WheatMat;
	public float rColor;
	public bool flagGrowth = true;
	public bool flagColor = true;

	// Use this for initialization
	void Start ()
	{
		y = crops.transform.localScale.y;	
		// The growing colour is set first, so ripening starts from its red.
		WheatMat.color =new Color32(57, 188, 90,255);
		rColor = WheatMat.color.r;
		StartCoroutine ("CropsGrowthGradually");
	}
	// Update is called once per frame
	void Update ()
	{
		time -= Time.deltaTime;
		if (flagColor == false && flagGrowth == false)
		{
			Debug.Log ("Your crops have ripen");
		}
	}

	IEnumerator CropsGrowthGradually()
	{
		while (flagGrowth == true)
		{
			yield return new WaitForSeconds(15f);
			// Each 15-second step adds 0.1 to the height, and x and z are forced to 1.
			if(y <= 1f)
			{
				y = y + 0.1f;
				crops.transform.localScale = new Vector3(1f,y,1f);
			}
			else
			{ 
				flagGrowth = false;
				StartCoroutine ("CropsColorChangingGradually");
			}
		}
	}
	IEnumerator CropsColorChangingGradually()
	{
		while (flagColor == true)
		{
			yield return new WaitForSeconds (10f);
			// Red starts near 0.22, so about eight 10-second steps lift it above 1. The first step
			// also raises green and blue to full.
			if (rColor <= 1f)
			{
				rColor = rColor + 0.1f;
				WheatMat.color = new Color(rColor, 1f, 1f);
			} 
			else
				{
				flagColor = false;		
			}	 
		}
	}
}

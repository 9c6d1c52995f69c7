using UnityEngine;

/// <summary>
/// Sits on a map marker and shows or hides it.
/// </summary>
public class MapItem : MonoBehaviour
{
	public void ShowItem()
	{
		gameObject.SetActive (true);
	}

	public void HideItem()
	{
		gameObject.SetActive (false);
	}
}

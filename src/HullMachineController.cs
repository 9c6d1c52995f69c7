using UnityEngine;

/// <summary>
/// The hull machine's up and down button. Cultivate reads isHullDown on the same object.
/// </summary>
[System.Serializable]
public class HullMachineController : MonoBehaviour {

	public bool isHullDown;

	public virtual void HullUpDownClick () {
		isHullDown = !isHullDown;
	}
}

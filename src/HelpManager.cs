using UnityEngine;

[System.Serializable]
 public  class HelpManager : MonoBehaviour {

	public GameObject[] Helps;

	/// <summary>
	/// Start and Update are empty: the help shows only when HelpController is called.
	/// </summary>
	public virtual void Start () {

	}

	public virtual void Update () {

	}

	/// <summary>
	/// Shows the help of the given task and hides the others.
	/// </summary>
	public virtual void HelpController (int taskNo) {
		for (int i = 0; i < Helps.Length; i++)
			Helps [i].SetActive (i == taskNo);
	}


	public virtual void Main () {
	}
}

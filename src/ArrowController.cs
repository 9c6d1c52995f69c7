/*
 * Turns this object every frame to face Target on the horizontal plane, keeping its own height,
 * and does nothing while Target is null.
 */
using UnityEngine;

[System.Serializable]
 public  class ArrowController : MonoBehaviour{


	public  Transform Target;
	public Transform SelectedVehicle;
	public GamePlayController GamePlay;

	public virtual void Start () {

	

	}

	public virtual void Update () {
		if (Target != null) {

		
			Vector3 targetPos = Target.position;
			transform.LookAt (new Vector3 (targetPos.x, transform.position.y, targetPos.z));
		}
	}


	public virtual void Main () {
	}
}

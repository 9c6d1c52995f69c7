/*
 * Draws the roaming area in the editor as a blue wire box centred here; _roamingArea holds
 * half-extents, so it is doubled.
 */
using UnityEngine;

[System.Serializable]
 public  class HerdSimController : MonoBehaviour{

	public Vector3 _roamingArea;
	public ParticleSystem _runPS;
	public ParticleSystem _deadPS;

	public virtual void OnDrawGizmos () {
		Gizmos.color = Color.blue;
		Gizmos.DrawWireCube( transform.position, _roamingArea * 2.0f );
	}


	public virtual void Main () {
	}
}

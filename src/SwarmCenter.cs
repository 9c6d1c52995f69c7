using UnityEngine;

/// <summary>
/// Spins about the Y axis; speed is in degrees per second.
/// </summary>
public class SwarmCenter : MonoBehaviour {

	//this speed value is used to rotate the SwarmCenter object
	public float speed;

	void Start() {
		transform.Rotate(new Vector3(0f, Random.Range(0f,360f), 0f));
	}		
	// Update is called once per frame
	void Update ()
	{
		
		// Scaling by deltaTime keeps the turn rate the same at any frame rate.
		transform.Rotate(new Vector3(0, speed * Time.deltaTime,0));
	}
}

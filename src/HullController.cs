using UnityEngine;

public class HullController : MonoBehaviour 
{

	// Use this for initialization
	void Start ()
    {

	}
	
	// Update is called once per frame
	void Update ()
    {

	}

    /// <summary>
    /// When an object enter in this collider.
    /// </summary>
    /// <param name="other"></param>
    void OnTriggerEnter(Collider other)
    {

        // Only crops already retagged by the harvester are hidden; untouched crops pass through.
        if (other.gameObject.CompareTag("Crop"))
        {
            other.gameObject.SetActive(false);
        }
    }
}

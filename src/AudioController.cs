using UnityEngine;


/// <summary>
/// Empty placeholder: attaching it adds no audio behaviour.
/// </summary>
public class AudioController : MonoBehaviour {

	// Use this for initialization
    void  Start()
    {
    }
    
	// Update is called once per frame
    void  Update()
    {
    }
}

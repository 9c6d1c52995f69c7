/*
 * Puts this object back at the initialPosition transform's position and rotation whenever it
 * touches a collider tagged "Boundry".
 */
using System;
using UnityEngine;

[Serializable]
public class SellWheatMan : MonoBehaviour
{
    public Transform initialPosition;
    public virtual void OnTriggerEnter(Collider other)
    {
        Debug.Log("other " + other.name);
        if (other.CompareTag("Boundry"))
        {
            Debug.Log("Boundry  " + other.name);
            gameObject.transform.position = initialPosition.position;
            gameObject.transform.rotation = initialPosition.rotation;
        }
    }
}

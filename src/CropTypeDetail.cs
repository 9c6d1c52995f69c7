/*
 * Serializable record pairing a crop object with its name, seed price and watering style.
 */
using UnityEngine;

[System.Serializable]
public class CropTypeDetail
{
    [SerializeField]
    public GameObject cropType;

    [SerializeField]
    public bool isTubeWellWateringStyle;

    [SerializeField]
    public string cropName;

    [SerializeField]
    public int cropSeedPrice;
}

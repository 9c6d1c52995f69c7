using UnityEngine;

/// <summary>
/// Holds the number of the vehicle the farmer has selected.
/// </summary>
public class FarmerController : MonoBehaviour
{
	public int SelectedVehicleNo;
}

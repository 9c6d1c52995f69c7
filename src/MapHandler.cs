using UnityEngine;

/// <summary>
/// The map markers that the tasks show and hide.
/// </summary>
public class MapHandler : MonoBehaviour
{
	public MapItem Tralli;
	public MapItem MyField;
}

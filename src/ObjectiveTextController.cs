using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the objective label that the scripts write the current goal into.
/// </summary>
public class ObjectiveTextController : MonoBehaviour
{
	public Text ObjectiveText;
}

using UnityEngine;

/// <summary>
/// Holds the game's tasks and the objects the harvester switches while doing them.
/// </summary>
public class GameTaskController : MonoBehaviour
{
	public GameTask[]	tasks;
	public int			TaskNo;				//index of the current task in tasks.
	public ArrowHelpController	ArrowHelp;
	public MapHandler	mapHandler;
	public GameObject	TractorCollider;
	public GameObject	MachineCollidr;
	public GameObject	HCutterMenu;
	public HelpManager	helpController;

	void Start()
	{
		// The main menu's Play stores 0 and a completed level raises it to the next level, so Continue resumes here.
		TaskNo = PlayerPrefs.GetInt ("TaskNo");
	}
}

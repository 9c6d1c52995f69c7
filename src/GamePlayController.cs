using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the GamePlay scene's shared objects and the selected level, and saves the progress that
/// the menus read once a level is complete.
/// </summary>
[System.Serializable]
public class GamePlayController : MonoBehaviour {

	public GameObject WheatStorePlace;
	public GameObject Tralli;
	public GameObject TractorTralli;
	public GameObject Van;
	public GameObject RccMainCanvas;
	public GameObject MapCameraRef;
	public GameObject GameControlCanvas;
	public GameObject GameComplete;
	public Text ObjectiveText;

	public bool isAnimalsSell;
	public bool isEggsSell;
	public bool isWheatSell;

	public LevelInfo[] Levels;
	public LevelInfo SelectedLevelInfo;
	public GameObject[] Arrows;
	public GameObject LastSelectedMapPoint;

	public virtual void Awake () {
		// Awake runs before any Start, so the other scripts can read the level in their Start.
		SelectedLevelInfo = Levels [PlayerPrefs.GetInt ("LevelNo")];
	}

	public virtual void DisableArrowsWithIndex (int index) {
		Arrows [index].SetActive (false);
	}

	public virtual void HideLastSelectedMapPoint () {
		LastSelectedMapPoint.SetActive (false);
	}

	public virtual void ShowGameComplete () {
		GameComplete.SetActive (true);

		// The selection screen unlocks every level up to lockFrom, and a TaskNo above 0 lets the
		// main menu offer Continue. Both rise to the next level; replaying a finished level leaves
		// them as they are, and TaskNo stays within the scene's tasks, one per level.
		int levelNo = PlayerPrefs.GetInt ("LevelNo");
		if (PlayerPrefs.GetInt ("lockFrom") < levelNo + 1)
			PlayerPrefs.SetInt ("lockFrom", levelNo + 1);
		if (PlayerPrefs.GetInt ("TaskNo") < levelNo + 1 && levelNo + 1 < Levels.Length)
			PlayerPrefs.SetInt ("TaskNo", levelNo + 1);
	}
}

/*
 * Level selection screen. It reads the saved level number and unlock point from PlayerPrefs and
 * shows a lock overlay on each level button past the unlock point. On a press of an unlocked
 * button it saves the level and loads the gameplay scene.
 */
using System;
using UnityEngine;

[Serializable]
public class SelectionUI : MonoBehaviour
{
    public GameObject[] Levels;
    public GameObject loading;
    public int LevelNo;
    public int lockFrom;
    public bool isSelectedHoverChange;
    public SoundController GameSounds;
    public AudioListener aListener;

    public virtual void Start()
    {
        PlayerPrefs.SetInt("TotalLevels", 20);
        loading.SetActive(false);
        LevelNo = PlayerPrefs.GetInt("LevelNo");
        lockFrom = PlayerPrefs.GetInt("lockFrom");

        // A stored 0, which is also what GetInt returns for a missing key, means sound on.
        if (PlayerPrefs.GetInt("GameSounds") == 0)
            aListener.enabled = true;
        else
            aListener.enabled = false;

        LockedLevels();



    }
    public virtual void LockedLevels()
    {
        for (int i = 0; i < Levels.Length; i++)
        {
            // Child index 1 of each level entry is its lock overlay. With lockFrom 2, entries 0 to
            // 2 stay open and 3 onward are locked.
            if (i > lockFrom)
            {
                Debug.Log("locked" + i);
                Levels[i].transform.GetChild(1).gameObject.SetActive(true);
            }
            else
            {Debug.Log("un locked" + i);
                Levels[i].transform.GetChild(1).gameObject.SetActive(false);
            }
        }
    }
    public virtual void LevelBPressed(int LNo)
    {
        for (int i = 0; i < Levels.Length; i++)
        {
            if (i == LNo)
            {
                // The overlay's active state decides, so a locked button is ignored; an LNo
                // outside the array matches nothing and does nothing.
                if (Levels[i].transform.GetChild(1).gameObject.activeSelf)
                    Debug.Log("Level " + LNo + " Locked ");
                else
                {
                    LevelNo = LNo;
                    PlayerPrefs.SetInt("LevelNo", LevelNo);
                    NextClick();

                    Debug.Log("selectedlevelNo " + LevelNo);
                }
            }
        }
    }
    public virtual void NextClick()
    {

        loading.SetActive(true);

        GameSounds.ButtonAudioSource.Play();
        Debug.Log("Level no is " + LevelNo);


        // The scene is loaded by name, so it must exist in the build under that name.
        Application.LoadLevel("GamePlay");

    }
    public virtual void HomeClick()
    {
        loading.SetActive(true);
        GameSounds.ButtonAudioSource.Play();

        Application.LoadLevel("MainMenu");
    }

}

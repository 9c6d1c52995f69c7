/*
 * Counts a level's earned coins up on screen, then adds them to the saved total. Once StartTimer
 * and CoinsIncrement are set, Update steps the level counter through SetLevelTextWithCounter. When
 * the counter reaches the target, it saves the sum to PlayerPrefs, and on the next frame it resets
 * and stops.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsController : MonoBehaviour
{
	public Text CoinsText;
	public Text LevelCoinsText;
    private float Delay = 0.15f;
    private float CurrentTime;
    public bool  done;
    public bool StartTimer;
    public int CoinsIncrement;
    public Animator coinsImage;
    public int total;

    public AudioSource coinsCounter;

	// Use this for initialization
	void  Start ()
    {
        total = PlayerPrefs.GetInt("TotalCoins");
        Debug.Log("Total Coins.................: " + total);
		CoinsText.text = PlayerPrefs.GetInt("TotalCoins").ToString();
        LevelCoinsText.text = "0";
    }
    
	// Update is called once per frame
    void Update()
    {
        // While idle, the total label follows PlayerPrefs every frame.
        if (StartTimer == false)
        {
            CoinsText.text = PlayerPrefs.GetInt("TotalCoins").ToString();
        }
        if (done == true)
        {
            StartTimer = false;
            LevelCoinsText.text = "0";
            done = false;
        }
        else
        {
            if (StartTimer == true)
            {
                CurrentTime += Time.deltaTime;
                // deltaTime grows with Time.timeScale and so does this threshold, so steps come
                // about every 0.15 real seconds at any nonzero time scale.
                if (CurrentTime > Delay * Time.timeScale)
                {
                    CurrentTime = 0;
                    // The level label's text doubles as the counter's state, so it must hold a
                    // plain integer.
                    int LevelCoins = int.Parse(LevelCoinsText.text);
                    if ((CoinsIncrement - LevelCoins) != 0)
                    {
                        SetLevelTextWithCounter(LevelCoinsText, CoinsIncrement, LevelCoins);
                    }
                    else
                    {
                        done = true;
                        total = PlayerPrefs.GetInt("TotalCoins") + LevelCoins;
                        PlayerPrefs.SetInt("TotalCoins", total);
                    }
                }
            }
        }
    }
   /// <summary>
   /// Steps toward valueMax by 1000, 100, 10 or 1 depending on the gap; the ranges do not overlap,
   /// so one branch runs. From 0 to 2350: 1000, 2000, 2100, 2200, 2300, 2310, 2320, 2330, 2340,
   /// then ones to 2350.
   /// </summary>
   void SetLevelTextWithCounter(Text label, int valueMax, int currentValue)
    {
        Debug.Log("loggggoogog");
        int diffferenceCoins = valueMax - currentValue; 
        if(diffferenceCoins > 1000)
        {
            // GameSounds 0 means sound is on, so one tick plays per step.
            if (PlayerPrefs.GetInt("GameSounds") == 0)
            {
                coinsCounter.Play();
            }
            currentValue += 1000;
        }
        if ((diffferenceCoins >100) && (diffferenceCoins <= 1000))
        {
            if (PlayerPrefs.GetInt("GameSounds") == 0)
            {
                coinsCounter.Play();
            }
            currentValue += 100;
        }
        if ((diffferenceCoins > 10) && (diffferenceCoins <= 100))
        {
            currentValue += 10;
            if (PlayerPrefs.GetInt("GameSounds") == 0)
            {
                coinsCounter.Play();
            }
        }
        if (diffferenceCoins <= 10)
        {
            if (PlayerPrefs.GetInt("GameSounds") == 0)
            {
                coinsCounter.Play();
            }
            currentValue += 1;
        }
        // Only the display adds the counted amount; the saved total changes later in Update.
        int coins = currentValue + PlayerPrefs.GetInt("TotalCoins");
        CoinsText.text = coins.ToString();
        label.text = currentValue.ToString();
    }
}

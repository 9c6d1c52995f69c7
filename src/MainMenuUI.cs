/*
 * Runs the main menu. On Start it restores the sound setting and player name from PlayerPrefs and
 * opens a name prompt when no name is saved. Play and Continue load the GamePlay scene. Sound and
 * name choices are written back to PlayerPrefs, where GameSounds 0 means on and 1 means off.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[System.Serializable]
 public  class MainMenuUI : MonoBehaviour{

	public SoundController GameSounds;
	public GameObject Setting;

	public  Toggle soundToggle ;
	public GameObject SOn;
	public GameObject SOff;

	public  Text InputText;
	public Text HelloNameText;
	public GameObject NameField;

	public GameObject EnterNameFullScreen;
	public  Text InputTextFullScreen;
	public GameObject loading;
	public GameObject ContinueBtn;

	public virtual void Start() {

		
		loading.SetActive (false);
		Setting.SetActive (false);

		HelloNameText.enabled = false;

		// An unset FirstTime reads as 0, so this runs only until the key is saved, and it turns
		// help off.
		if (PlayerPrefs.GetInt ("FirstTime") == 0) {
			PlayerPrefs.SetInt ("FirstTime",1);
			PlayerPrefs.SetInt ("ShowHelp",0);

		}

		// PlayClick resets TaskNo to 0, so Continue is offered only when a nonzero task is stored.
		if(PlayerPrefs.GetInt ("TaskNo")==0)
			ContinueBtn.SetActive(false);

		this.InitSounds ();
		this.InitNameController ();
	}


	public virtual void InitSounds () {
		if (PlayerPrefs.GetInt ("GameSounds") == 0) {
			AudioListener.volume = 1;
			this.SOn.SetActive (true);
			this.SOff.SetActive (false);

		} else {

			AudioListener.volume =0;
			this.SOn.SetActive (false);
			this.SOff.SetActive (true);
		}
	}





	public virtual void InitNameController ()
	{
		this.EnterNameFullScreen.SetActive (false);
		Debug.Log ("user name "+PlayerPrefs.GetString ("UserName"));
		// A name that was never set reads as empty; it is replaced by the default Player and the
		// full-screen prompt opens.
		if (PlayerPrefs.GetString ("UserName") == string.Empty) {
			PlayerPrefs.SetString ("UserName", "Player");
			this.EnterNameFullScreen.SetActive (true);
		}

		// Player counts as no chosen name, so the inline name field stays offered until another
		// name is saved.
		if (PlayerPrefs.GetString ("UserName") == "Player")
			this.NameField.SetActive (true);
		else {
			string userName =  PlayerPrefs.GetString ("UserName");
			this.HelloNameText.enabled = true;
			this.HelloNameText.text = "Hello  "+userName;
			this.NameField.SetActive (false);
		}
	}

	public  virtual void Cross () {
		this.EnterNameFullScreen.SetActive (false);
	}

	public  virtual void FullScreenNameController ()
	{
		if(this.EnterNameFullScreen.activeSelf)
			this.EnterNameFullScreen.SetActive (false);
		this.HelloNameText.enabled = true;
		this.HelloNameText.text = "Hello  "+this.InputTextFullScreen.text;
		this.NameField.SetActive (false);

		// The typed text is saved as it is, so an empty entry stores an empty name and the prompt
		// opens again on the next Start.
		PlayerPrefs.SetString ("UserName", this.InputTextFullScreen.text);
	}

	public virtual void NameController () {
		this.HelloNameText.enabled = true;
		this.HelloNameText.text = "Hello  "+this.InputText.text;
		this.NameField.SetActive (false);
		PlayerPrefs.SetString ("UserName", this.InputText.text);
	}




	public virtual void PlayClick () {

		if (Setting.activeSelf)
			Setting.SetActive (false);

		loading.SetActive (true);

		GameSounds.ButtonAudioSource.Play();
		Application.LoadLevel ("GamePlay");

		// TaskNo 0 marks a fresh start and hides Continue on later menu visits.
		PlayerPrefs.SetInt ("TaskNo",0);
	}
	public virtual void ContinueClick () {
		
		if (Setting.activeSelf)
			Setting.SetActive (false);
		loading.SetActive (true);
		GameSounds.ButtonAudioSource.Play();
		Application.LoadLevel ("GamePlay");

		
	}

	public virtual void SettingClick () {
		GameSounds.ButtonAudioSource.Play();
		if (!Setting.activeSelf)
			Setting.SetActive (true);

	
	}


	public virtual void BackClick () {

		GameSounds.ButtonAudioSource.Play ();
		Setting.SetActive (false);

	}
		
	public virtual void SoundToggleClick () {



		GameSounds.ButtonAudioSource.Play();
		Debug.Log ("value "+soundToggle.isOn);

		// The toggle drives both the volume and the stored flag, inverted: on saves 0, which
		// InitSounds reads as sound on.
		if (soundToggle.isOn) {
			AudioListener.volume = 1;
			this.SOn.SetActive (true);
			this.SOff.SetActive (false);
			PlayerPrefs.SetInt ("GameSounds",0);
		} else {

			AudioListener.volume =0;
			this.SOn.SetActive (false);
			this.SOff.SetActive (true);
			PlayerPrefs.SetInt ("GameSounds",1);

		} 


	}




	public virtual void Main () {
	}
}

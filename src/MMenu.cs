/*
 * Drives the main menu and character-selection screen. On first launch, Start records a flag in
 * PlayerPrefs, unlocks level 1 and locks levels 2 through TotalLevels. It also passes its noAd and
 * rewardText references to GameManager and sets the sound button's sprite. Button handlers swap
 * the cameras and panels, toggle music, and step the static index through the characters, moving
 * the MainMenuCamera target to the matching entry in camePosList. Update shows or hides the exit
 * dialog on Escape and hides Next or Prev at either end of the list.
 */
using UnityEngine;
using UnityEngine.UI;

using MoreMountains.CorgiEngine;
using MoreMountains.Tools;

public class MMenu : MonoBehaviour {

	public GameObject Loading;
	public GameObject ExitDialog;
	public GameObject RewadDialog;

	public GameObject noAd;
	public Text rewardText;

	public  GameObject Camera_MainMenu;
	public  GameObject Camera_CharacterSelection;
	public  GameObject PanelMainMenu;
	public  GameObject PanelCharacterSelection;


	/// <summary>
	/// Must hold at least as many entries as character, because nextButton indexes it with values
	/// up to character.Length - 1.
	/// </summary>
	public Transform[] camePosList;

	public GameObject NextBtn;
	public GameObject PrevBtn;

	/// <summary>
	/// This is static, so the selection index is shared by every MMenu instance. Start resets it to
	/// 0.
	/// </summary>
	public static int index;


	public MainMenuCamera mainMenuCamera;

	public GameObject[] character;

	void Start () 
	{
		mainMenuCamera.target = camePosList[0];
		index = 0; 

		// The flag is missing on a fresh install, so this block runs only once per install. With
		// TotalLevels at 25, the loop writes lock flags for levels 2 through 25.
		if (!PlayerPrefsX.GetBool ("isFirstTime")) {
			Debug.Log("First Time Level");
			PlayerPrefsX.SetBool ("isFirstTime", true);


			PlayerPrefsX.SetBool ("unlockLevel_" + 0, true);
			PlayerPrefs.SetInt ("FAILCOUNTER", 0);
			PlayerPrefs.SetInt ("SUCCESSCOUNTER", 0);



			PlayerPrefsX.SetBool ("Level" + 1 + "Locked", false);

			for (int m = 2; m <= GameManager.Instance.TotalLevels; m++) {
				PlayerPrefsX.SetBool ("Level" + m + "Locked", true);	
				print ("Level"+m +"Locked:"+PlayerPrefsX.GetBool ("Level" + m + "Locked"));
			}		
		} 

		GameManager.Instance.noAd = noAd;
		GameManager.Instance.rewardText = rewardText;
		Time.timeScale = 1;

		if (GameManager.Instance.isMusic) {
			// The sprite shows the action the button will perform: "sound_off" while music is
			// playing and "sound_on" while it is stopped. Sound() keeps this pairing when it
			// toggles.
			GameObject.Find ("SoundBtn").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("sound_off");
		} else {
			GameObject.Find ("SoundBtn").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("sound_on");
		}
	}


	public void ExitNo()
	{
		ExitDialog.SetActive(false);
	}

	public void ExitYes()
	{
		Application.Quit ();
	}

	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (ExitDialog.activeSelf) {
				ExitDialog.SetActive (false);
			} else 
			{
				ExitDialog.SetActive(true);
				print ("Ads 2 ");
			}
		}

		// Hiding the buttons at each end means a press can never move index past either end under
		// normal use. nextButton and PreviousButton still clamp it as a fallback.
		if (index == character.Length-1) {
			NextBtn.SetActive (false);
		}
		else 
		{
			NextBtn.SetActive (true);
		}

		if (index == 0) {
			PrevBtn.SetActive (false);
		}
		else
		{
			PrevBtn.SetActive (true);
		}
	}


	public void PlayPressed()
	{
		if (GameManager.Instance.isMusic) {
			GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		}

		Camera_MainMenu.SetActive(false);
		Camera_CharacterSelection.SetActive(true);

		PanelMainMenu.SetActive(false);
		PanelCharacterSelection.SetActive(true);
	}

	public void BackLevelPressed()
	{
		Camera_MainMenu.SetActive(true);
		Camera_CharacterSelection.SetActive(false);

		PanelMainMenu.SetActive(true);
		PanelCharacterSelection.SetActive(false);
	}

	public void MoreFunPressed()
	{
		if (GameManager.Instance.isMusic) {
			GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		}
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=PrivoRia");
	}

	public void FaceBook()
	{
		if (GameManager.Instance.isMusic) {
			GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		}
	}

	public void Sound()
	{
		if (!GameManager.Instance.isMusic) {
			SoundManager.Instance.playMusic ();
			// The flag is flipped only after the music call, so both branches invert the same
			// value they tested.
			GameManager.Instance.isMusic = !GameManager.Instance.isMusic;
			GameObject.Find ("SoundBtn").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("sound_off");


		} else {
			SoundManager.Instance.stopMusic ();
			GameManager.Instance.isMusic = !GameManager.Instance.isMusic;
			GameObject.Find ("SoundBtn").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("sound_on");
		}
	}

	public void RateUs()
	{
		if (GameManager.Instance.isMusic) {
			GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		}
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.privoria.legends.superstar.ninja.turtle.shadow.action.warriors");
		ExitDialog.SetActive (false);
	}

	public void deductLife()
	{
	}


	public void rewardDialogOn()
	{
		RewadDialog.SetActive (true);
	}

	public void rewardDialogOff()
	{
		RewadDialog.SetActive (false);			
	}

	public void videoReward()
	{	
	}

	public void nextButton()
	{
		if (GameManager.Instance.isMusic) {
			GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		}

		index = index + 1;

		// When the increment overshoots, index is pulled back and the camera keeps its current
		// target. For example, with 3 characters, index 2 becomes 3 and is clamped back to 2.
		if (index > (character.Length-1)) {
			index = (character.Length - 1);
		}
		else 
		{
			mainMenuCamera.target = camePosList [index];
		}
	}
	public void PreviousButton()
	{
		if (GameManager.Instance.isMusic) {
			GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		}

		index = index - 1;

		// As in nextButton, going below 0 clamps the index back to 0 and leaves the camera target
		// unchanged.
		if (index < 0) {
			index = 0;
		}
		else 
		{
			mainMenuCamera.target = camePosList [index];
		}
	}

	public void select()
	{
		if (GameManager.Instance.isMusic) {
			GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		}

		// Loads the scene named "LevelSelection" synchronously, so it must be included in the
		// build.
		Application.LoadLevel ("LevelSelection");
	}
}

/*
 * Acts as a process-wide settings and state holder that is not a MonoBehaviour, reached through
 * the lazily created Instance. Other scripts read its flags, such as the music switch and level
 * totals, and scene scripts store UI references into it. Coin balances live in PlayerPrefs and are
 * changed through SetCoin.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager  {

	public enum MissionType{None,TimeAttack, EscapeMission, ScoreMission,FreeMode};
	public enum RewardvideoType{coins,Life}

	public bool isToturial = true;

	public int EscapeModeTotalLevels = 10;
	public int ScoreModeTotalLevels = 10;
	public int TimeAttackModeTotalLevels = 10;

	/// <summary>
	/// MMenu uses this on first launch to write lock flags for levels 2 through TotalLevels.
	/// </summary>
	public int TotalLevels = 25;

	private static GameManager instance;

	public int currentLevel = 0;
	public bool isMusic = true;
	public bool isLog = false;
	public bool isGamePaused = false;

	public Image objZoom;
	public bool isHeadShot = false;

	public int Bullets = 0;

	public MissionType CurrentMission = MissionType.None;

	public int adsCounter = 0;

	public int tutorialStep = 0;

	public bool isSlow = false;

	public string COIN = "coins";
	public RewardvideoType rewardvideoType;

	public GameObject noAd;
	public Text rewardText;
	/// <summary>
	/// The first access creates the object with new, which is allowed because the class does not
	/// derive from MonoBehaviour. Its fields persist across scene loads for the life of the
	/// process, and only PlayerPrefs data survives a restart.
	/// </summary>
	public static GameManager Instance {
		get {
			if (instance == null) {
				instance = new GameManager ();
			}
			return instance;
		}
	}

	/// <summary>
	/// Reads the balance stored under COIN (0 if the key was never set), adds or subtracts, and
	/// writes it back. No lower bound is applied: a stored 50 with SetCoin(20, false) becomes 30,
	/// and SetCoin(80, false) makes it -30.
	/// </summary>
	public void SetCoin(int coins, bool isIncrement)
	{
		int t = PlayerPrefs.GetInt (COIN);
		if (isIncrement) {	
			t = t + coins;
		} else {			
			t = t - coins;
		}
		PlayerPrefs.SetInt (COIN, t);
	}

	void Awake () 
	{

	}
	

}

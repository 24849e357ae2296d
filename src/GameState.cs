/*
 * Holds game-wide state in a lazily created singleton: per-round values such as village health,
 * super power, score and enemy pacing, plus values kept in PlayerPrefs through PlayerPrefsManager,
 * such as the best score, bought lives and super powers, and the ad-removal flag.
 * ResetCurrentState starts a round by resetting round values, reloading the life and super power
 * counters from storage, and then applying the pacing for the current difficulty, which overrides
 * several defaults it has just written. The friends list fetched from Facebook is also kept here
 * for the friends screen and its rows.
 */
using Facebook.Unity;

public class GameState  {

	private static GameState _instance;

	private bool isGamePause;
	private int healthCounter;
	private int spCounter;
	private FriendsData friendsListData;
	private bool isFriendDataLoaded;

	private PlayersScoreModel currentPlayerModel;
	private float currentVillageHealth;
	private float currentsuperPower;
	private int currentNoOfEnemies;
	private int currentEnemyCounter;
	private int currentScore;
	private int currentComboCount;
	private int currentWaveCount;
	private int currentEnemyFreq = 1;
	private float currentFreqTime = 1.5f;
	private float currentCoolDownTime = 1.5f;
	private int currentEnemyDamage = 5;
	private int currentEnemyKilled = 5;
	private int currentSuperPowerFreq = 5;

	private bool isHighestScore = false;
	private bool isCurrentResulScreenShown = false;

	private Constants.GameDifficulty currentGameDifficulty = Constants.GameDifficulty.Easy; 

	private GameState(){
		CurrentPlayerModel = new PlayersScoreModel ();
	}

	/// <summary>
	/// Created on first access; the private constructor gives it an empty player model.
	/// </summary>
	public static GameState Instance{
		get {
			if (_instance == null) {
				_instance = new GameState ();
			} 
			return _instance;
		}
	}

	public bool IsGamePause {
		get {
			return isGamePause;
		}
		set {
			isGamePause = value;
		}
	}

	public FriendsData FriendsListData {
		get
		{
			return friendsListData;
		}
		set
		{
			friendsListData = value;
		}
	}

	public bool IsFriendDataLoaded {
		get
		{
			return isFriendDataLoaded;
		}
		set
		{
			isFriendDataLoaded = value;
		}
	}

	public PlayersScoreModel CurrentPlayerModel{
		get{
			return currentPlayerModel;
		}
		set{
			currentPlayerModel = value;
		}
	}

	public int CurrentNoOfEnemies{
		get {
			return currentNoOfEnemies;
		}
		set {
			currentNoOfEnemies = value;
		}
	}

	public float CurrentVillageHealth{
		get{
			return currentVillageHealth;
		}
		set{
			// Clamped at 0 from below, so IsHealthEmpty turns true once damage meets or passes the
			// remaining health, e.g. setting 3 minus 5 stores 0.
			currentVillageHealth = value <= 0 ? 0 : value;
		}
	}

	public float CurrentsuperPower{
		get{
			return currentsuperPower;
		}
		set{
			// Capped at 100; while Constants.isSuperUser is set, every assignment stores 100
			// instead.
			currentsuperPower = value >= 100 ? 100 : value;

			if (Constants.isSuperUser) {
				currentsuperPower = 100;
			}
		}
	}

	public bool IsHealthEmpty{
		get{
			return (CurrentVillageHealth <= 0);
		}
	}
		
	public int CurrentScore{
		get{
			return currentScore;
		}
		set{
			currentScore = value;
		}
	}

	public int HighestScore {
		get{
			return PlayerPrefsManager.Instance.GetInt("PREFS_SCORE_KEY", 0);
		}
		set{
			// Only ever raises the stored best: setting 80 while 120 is stored keeps 120.
			value = (HighestScore < value) ? value : HighestScore;
			PlayerPrefsManager.Instance.SetInt ("PREFS_SCORE_KEY", value);
		}
	}

	public int CurrentEnemyCounter{
		get{
			return currentEnemyCounter;
		}
		set{
			currentEnemyCounter = value;
		}
	}

	public int CurrentSPCounter{
		get{
			return spCounter;
		}
		set{
			// Clamped at 0 and written through to PlayerPrefs on every set; the getter reads the
			// in-memory field, which ResetCurrentState reloads from storage.
			spCounter = value <= 0 ? 0 : value;

			PlayerPrefsManager.Instance.SetInt("P_COUNT_KEY", spCounter);
		}
	}

	public bool isAdRmoved{
		get{
			return PlayerPrefsManager.Instance.GetBool("PREFS_ADs_REMOVED_KEY", false);
		}
		set{
			PlayerPrefsManager.Instance.SetBool("PREFS_ADs_REMOVED_KEY", value);
		}
	}

	public int CurrentLiveCounter{
		get{
			return healthCounter;
		}
		set{
			// Same clamp and write-through as CurrentSPCounter, under its own key.
			healthCounter = value <= 0 ? 0 : value;

			PlayerPrefsManager.Instance.SetInt("HEALTH_COUNT_KEY", healthCounter);
		}
	}

	public bool IsLiveCounterEmpty{
		get{
			return healthCounter <= 0;
		}
	}

	public bool IsSPCounterEmpty{
		get{
			return spCounter <= 0;
		}
	}

	public void ResetCurrentState(){
		CurrentNoOfEnemies = 0;
		CurrentVillageHealth = 100.0f;
		CurrentsuperPower = 0;
		CurrentScore = 0;
		CurrentEnemyCounter = 0;
		CurrentWaveCount = 0;
		CurrentEnemyFreq = 1;
		CurrentFreqTime = 1.5f;
		CurrentEnemyDamage = 5;
		CurrentEnemyKilled = 0;
		IsCurrentResulScreenShown = false;

		// The counters are loaded straight into the fields, bypassing the setters, so nothing is
		// written back here.
		healthCounter = PlayerPrefsManager.Instance.GetInt("HEALTH_COUNT_KEY", 0);
		spCounter = PlayerPrefsManager.Instance.GetInt("P_COUNT_KEY", 0);
		// Applied last so the difficulty values replace the enemy frequency, frequency time, wave
		// count and damage written above; cool-down time and super power frequency are set only
		// here.
		SetGameDifficulty (CurrentGameDifficulty);
	}

	public void SetGameDifficulty(Constants.GameDifficulty diffENum){
		// A value other than Easy, Normal or Hard falls to default and leaves the current pacing
		// unchanged.
		switch (diffENum) {
		case Constants.GameDifficulty.Easy:
			CurrentEnemyFreq = Constants.EASY_ENEMY_FREQ;
			CurrentFreqTime = Constants.EASY_ENEMY_FREQ_TIME;
			CurrentWaveCount = Constants.EASY_NEXT_WAVE;
			CurrentEnemyDamage = Constants.EASY_ENEMY_DAMAGE;
			CurrentCoolDownTime = Constants.EASY_COOL_DOWN_TIME;
			CurrentSuperPowerFreq = Constants.EASY_SUPER_POWER_SCORE;
			break;
		case Constants.GameDifficulty.Normal:
			CurrentEnemyFreq = Constants.NORMAL_ENEMY_FREQ;
			CurrentFreqTime = Constants.NORMAL_ENEMY_FREQ_TIME;
			CurrentWaveCount = Constants.NORMAL_NEXT_WAVE;
			CurrentEnemyDamage = Constants.NORMAL_ENEMY_DAMAGE;
			CurrentCoolDownTime = Constants.NORMAL_COOL_DOWN_TIME;
			CurrentSuperPowerFreq = Constants.NORMAL_SUPER_POWER_SCORE;
			break;
		case Constants.GameDifficulty.Hard:
			CurrentEnemyFreq = Constants.HARD_ENEMY_FREQ;
			CurrentFreqTime = Constants.HARD_ENEMY_FREQ_TIME;
			CurrentWaveCount = Constants.HARD_NEXT_WAVE;
			CurrentEnemyDamage = Constants.HARD_ENEMY_DAMAGE;
			CurrentCoolDownTime = Constants.HARD_COOL_DOWN_TIME;
			CurrentSuperPowerFreq = Constants.HARD_SUPER_POWER_SCORE;
			break;
		default:
			break;
		}
	}

	public int CurrentComboCount{
		get{
			return currentComboCount;
		}
		set{
			currentComboCount = value;
		}
	}

	public int CurrentWaveCount{
		get{
			return currentWaveCount;
		}
		set{
			currentWaveCount = value;
		}
	}

	public int CurrentEnemyFreq{
		get{
			return currentEnemyFreq;
		}
		set{
			currentEnemyFreq = value;
		}
	}

	public float CurrentFreqTime{
		get{
			return currentFreqTime;
		}
		set{
			currentFreqTime = value;
		}
	}

	public int CurrentEnemyDamage{
		get{
			return currentEnemyDamage;
		}
		set{
			currentEnemyDamage = value;
		}
	}

	public Constants.GameDifficulty CurrentGameDifficulty{
		get{
			return currentGameDifficulty;
		}
		set{
			currentGameDifficulty = value;
		}
	}

	public float CurrentCoolDownTime{
		get{
			return currentCoolDownTime;
		}
		set{
			currentCoolDownTime = value;
		}
	}

	public int CurrentEnemyKilled{
		get{
			return currentEnemyKilled;
		}
		set{
			currentEnemyKilled = value;
		}
	}

	public int CurrentSuperPowerFreq{
		get{
			return currentSuperPowerFreq;
		}
		set{
			currentSuperPowerFreq = value;
		}
	}

	public bool IsHighestScore{
		get{
			return isHighestScore;
		}
		set{
			isHighestScore = value;
		}
	}

	public bool IsCurrentResulScreenShown{
		get{
			return isCurrentResulScreenShown;
		}
		set{
			isCurrentResulScreenShown = value;
		}
	}

	public void AwardLoginBonus(){
	}
}

/*
 * Central store of fixed values the game reads: Resources paths for prefabs and sounds, the names
 * those prefabs get once instantiated, keys for saved values, player-facing text, scoring and
 * per-difficulty tuning numbers, store identifiers, and small byte-backed enums. Utils pairs a
 * *_PATH with its matching *_CLONE name to find an existing instance before creating another, so
 * the two must change together.
 */
using System;
using UnityEngine;

    public static class Constants
    {
    	/// <summary>
    	/// As a const, this value is compiled into each use site, so branches on it are fixed at
    	/// build time; isSuperUser below is a mutable static that can change at run time.
    	/// </summary>
    	public const bool isQAUser = false;
		public static bool isSuperUser = false;
		public const string GAME_NAME = " Legendary Stickman Warrior ";
		/// <summary>
		/// Prefab paths are Resources.Load paths, relative to a Resources folder and without file
		/// extension; a wrong path makes Load return null and the Instantiate calls in Utils fail.
		/// </summary>
		public const string PUASE_PREFAB_PATH = "Prefabs/Pause2DUIRoot";
		public const string RESULT_PREFAB_PATH = "Prefabs/Result2DUIRoot";
		public const string SPLASH_PREFAB_PATH = "Prefabs/SplashScreen";
		public const string NAVIGATION_PREFAB_PATH = "Prefabs/NavigationalWindow";
		public const string NAVIGATION_LOADING_PREFAB_PATH = "Prefabs/NavigationalLoadingWindow";
		public const string ALERT_DIALOG_PREFAB_PATH = "Prefabs/AlertDialogUIRoot";
		public const string STORE_ROW_ITEM_PREFAB_PATH = "Prefabs/RowItem";
		public const string BOOM_PREFAB_PATH = "Prefabs/Toon Boom 01 PS";
		//Constants for Destructable game -- start
		public const string ENEMY_PREFAB_PATH = "Prefabs/EnemyPrfab";		
		//Constants for Destructable game -- end

		public const string NOTIFICATION_PREFAB_PATH = "Prefabs/NotificationPrefab";

		public const string COMBO_PREFAB_PATH = "Prefabs/ComboPrefab";
		public const string CRITICAL_PREFAB_PATH = "Prefabs/CriticalStrikePrefab";
		public const string TELEPORT_PREFAB_PATH = "Prefabs/TeleportEffectPrefab";

		public const string CIRCLE_BAR_PREFAB_PATH = "Prefabs/CircleBarPrefab2";
		public const string FRIEND_ITEM_PREFAB_PATH = "Prefabs/FriendItem";

		public const string FRIEND_UIROOT_PREFAB_PATH = "Prefabs/FreindsUIRoot";
		public const string INAPP_UIROOT_PREFAB_PATH = "Prefabs/Inapp2DUIRootUpdated";

		public const string NEW_SUPER_POWER_PREFAB_PATH = "Prefabs/SPPlayerPrfab";
    	
		public const string HELP_PREFAB_PATH = "Prefabs/Help2DUIRoot";
		
		/// <summary>
		/// Sound paths follow the same Resources rule; the file name decides which clip loads, e.g.
		/// BOOM_SOUND_PATH loads Sounds/equip.
		/// </summary>
		public const string BG_SOUND_PATH = "Sounds/BgSound";
		public const string SOWRD_SOUND_PATH = "Sounds/SwordSlicingSound";
		public const string GUN_SOUND_PATH = "Sounds/gunSound";
		public const string BOOM_SOUND_PATH = "Sounds/equip";
		public const string IDLE_SOUND_PATH = "Sounds/idle";
		public const string KILL_SOUND_PATH = "Sounds/kill";
		public const string COMBO_SOUND_PATH = "Sounds/ComboSound";
		public const string SHAKE_SOUND_PATH = "Sounds/ScreenShake";

		public const string TELEPORT_SOUND_PATH = "Sounds/teleport";
		public const string BOMB_LAUNCH_SOUND_PATH = "Sounds/bombLaunch";
		public const string BOMB_HIT_SOUND_PATH = "Sounds/bombhit";
		public const string SP_SOUND_PATH = "Sounds/SuperPowerSound";
		public const string PURAK_TELEPORT_SOUND_PATH = "Sounds/PurakTeleport";

		/// <summary>
		/// Unity names an instantiated copy after its prefab plus "(Clone)", so each of these is
		/// the last segment of a *_PATH plus CLONE_STRING, e.g. Prefabs/Result2DUIRoot becomes
		/// Result2DUIRoot(Clone), which ShowResultScreen looks up with GameObject.Find.
		/// </summary>
		public const string PUASE_PREFAB_CLONE = "Pause2DUIRoot(Clone)";
		public const string NOTIFICATION_PREFAB_CLONE = "NotificationPrefab(Clone)";
		public const string CRITICAL_PREFAB_CLONE = "CriticalStrikePrefab(Clone)";
		public const string INAPP_PREFAB_CLONE = "Inapp2DUIRootUpdated(Clone)";
		public const string RESULT_PREFAB_CLONE = "Result2DUIRoot(Clone)";
		public const string NAVIGATION_PREFAB_CLONE = "NavigationalWindow(Clone)";
		public const string NAVIGATION_WINDOW_PREFAB_CLONE = "NavigationalLoadingWindow(Clone)";
		public const string BG_STRING = "BG";
		/// <summary>
		/// No (Clone) suffix: GetPlayScreen finds this object by exactly this name, so renaming the
		/// object makes that lookup return null.
		/// </summary>
		public const string PLAY_2DROOT = "Play2DUIRootUpdated";
		public const string HELP_PREFAB_CLONE = "Help2DUIRoot(Clone)";
		
		/// <summary>
		/// Scene names passed to LoadScene and LoadSceneForcefully; they must match scenes in the
		/// build settings and equal the member names of SceneName below.
		/// </summary>
		public const string PLAY_SCENE = "PlayScene";
		public const string MAIN_SCENE = "MainMenuScene";
		//Constants for Destructable game -- start
		public const string ENEMY_HEAD_TAG = "EnemyHead";
		public const string ENEMY_BODY_TAG = "EnemyBody";
		public const string ENEMY_LEG_TAG = "EnemyLeg";
		//Constants for Destructable game -- end
		
		
		

		public const string CLONE_STRING = "(Clone)";
		public const string DAY_STRING = "Day ";
		public const string DOLLAR_STRING = "$";
		/// <summary>
		/// GetItemImageNameString returns this for a null item, and NotEnoughCurrencyDialog passes
		/// it as its first and third arguments.
		/// </summary>
		public const string EMPTY_STRING = "";
		public const string SPACE_STRING = " ";
		public const string OK_STRING = " Ok ";
		public const string CANCEL_STRING = " Cancel ";
		public const string YES_STRING = " Yes ";
		public const string NO_STRING = " No ";
		public const string QUES_MARK_STRING = "? ";
		public const string ALERT_HEADING = " Alert!!! ";
		public const string SLASH = "/";
		public const string UNDERSCORE = "_";
		public const string NO_CONNECTIVITY_MG = "No internet connection available";
		public const string FEATURE_NOT_IMPLEMENTED_MG = "Feature Not Implemnted Yet.";
		public const string DIPER_CLEAN_MSG = "Baby's diaper is still clean.";
		public const string LOGIN_ERROR_MSG = "Login Error";
		public const string TRY_AGAIN_MSG = "Please try again.";
		public const string PERCENT_SIGN = "%";
		public const string X_SIGN = "x";
		public const string PLUS_SIGN = "+";		
		public const string COLON_SIGN = ":";
		
		//Numbers
		public const int NUMBER_0 = 0;
		/// <summary>
		/// Integers 0 to 4 used as explicit values for the byte enums below and as the reset value
		/// of the notification counter in ShowNotification.
		/// </summary>
		public const int NUMBER_1 = 1;
		public const int NUMBER_2 = 2;
		public const int NUMBER_3 = 3;
		public const int NUMBER_4 = 4;
		//Numbers String
		public const string NUMBER_0_STRING = "0";
		public const string NUMBER_1_STRING = "1";
		public const string NUMBER_2_STRING = "2";
		public const string NUMBER_3_STRING = "3";
		public const string NUMBER_4_STRING = "4";
		/// <summary>
		/// These match the text bool.ToString() produces, so they compare equal to a stringified
		/// bool.
		/// </summary>
		public const string TRUE_STRING = "True";
		public const string FALSE_STRING = "False";
		
		
		public const string POWER_REPLACE_TEXT_STRING = "[power]";
		public const string PERC_REPLACE_TEXT_STRING = "[perc]";
		public const string HAPPINESS_STRING = "Happiness";
		public const string ENERGY_STRING = "Energy";

		/// <summary>
		/// The \n splits each message over two lines in whatever label shows it.
		/// </summary>
		public const string COMBO_TEXT_STRING = "KILL\nCOMBO ";
		public const string CRITICAL_TEXT_STRING = "Critical\nStrike";
		
		/// <summary>
		/// Keys for stored values; changing a string here makes data saved under the old key
		/// unreachable, and two constants sharing one value would overwrite each other.
		/// </summary>
		public const string PREFS_BUCKS_KEY = "BUCKS_KEY";
		public const string PREFS_COINS_KEY = "PREFS_COINS_KEY";
		public const string PREFS_SCORE_KEY = "PREFS_SCORE_KEY";
		
		
		public const string PREFS_HEALTH_COUNT_KEY = "HEALTH_COUNT_KEY";
		public const string PREFS_SP_COUNT_KEY = "P_COUNT_KEY";
		public const string PREFS_LOGIN_BONUS_KEY = "PREFS_LOGIN_BONUS_KEY";
		
		public const string PREFS_ADs_REMOVED_KEY = "PREFS_ADs_REMOVED_KEY";
		
		
		
		
		
		
		
		public const string PREFS_ITEM_PURCHASED_KEY = "P_";
		public const string PREFS_ITEM_PURCHASED_AMOUNT_KEY = "PA_";
		public const string PREFS_INTRO_VID_KEY = "Intro_";
		public const string PREFS_CURRENT_HAPPINESS_KEY = "PREFS_CURRENT_HAPPINESS_KEY";
		public const string PREFS_CURRENT_ENERGY_KEY = "PREFS_CURRENT_ENERGY_KEY";
		
		
		public const string PREFS_SFX_KEY = "SRUnityisMusicOn";
		public const string PREFS_MUSIC_KEY = "SRUnityisSFXOn";
		public const string PREFS_MUSIC_VOL_KEY = "SRUnityisMusicVOL";
		public const string PREFS_SFX_VOL_KEY = "SRUnityisSFXVOL";
		
		public const string PUBLISH_INSTALL_KEY = "PUBLISH_INSTALL_KEY";
		public const string SEC_KEY = "SEC_KEY";
		
		//Window Specific Strings
		public const string SUCCESS_HEADING = "Successful!!!";
		public const string ERROR_HEADING = "Error!!!";
		public const string SUCCESS_MSG = "Successfully Shared.";
		public const string SUCCESS_INAPP_LIVE_MSG = "Lives are successfully Purchased.";
		public const string SUCCESS_INAPP_SP_MSG = "Super powers are successfully Purchased.";
		public const string SUCCESS_INAPP_Ads_MSG = "Ads has been successfully Removed.";
		public const string NETWORK_PROB_MSG = "Kindly check your internet or account settings";
		public const string QUIT_HEADING = "Quit!!!";
		public const string QUIT_MSG = "Are you sure you want to quit Game?";
		public const string NOT_ENOUGH_CURRENCY_MSG = "You do not have enough currency to purchase this item.";
		public const string EXTRA_LIFE_HEADING = "Continue?";
		public const string USE_EXTRA_LIFE_MSG = "Do you wish to use your extra life to continue?";
		

		/// <summary>
		/// ENEMY_HEAD_KILL_SCORE is 2 against 1 for ENEMY_KILL_SCORE, matching the help text's
		/// statement that headshots give more points.
		/// </summary>
		public const int LOGIN_BNUS = 5000;
		public const int ENEMY_KILL_SCORE = 1;
		public const int ENEMY_HEAD_SHOTL_SCORE = 1;
		public const int ENEMY_HEAD_KILL_SCORE = 2;
		public const int ENEMY_CAPTIN_HIT_COUNTER	= 0; //0 = one shot easy, 1 = two shots normal
		public const int ENEMY_CAPTIN_DAMAGE	= 1;
		
		public const string HEALTH_DOLLAR_PRICE = "1.43";
		public const string SP_DOLLAR_PRICE = "1.00";
	
		public const int HEALTH_INAPP_AWARD = 10;
		public const int SP_INAPP_AWARD = 10;
		/// <summary>
		/// Product identifiers must match the ids registered with the store exactly.
		/// </summary>
		public const string INAPP_LIVE_ID = "buylive001";
		public const string INAPP_SP_ID = "buysp001";
		public const string INAPP_Ads_ID = "buyads001";
		/// <summary>
		/// Passed to IAPManager.InitIAP while the splash screen loads; it must stay the exact
		/// string, with no spaces or line breaks added.
		/// </summary>
		public const string INAPP_PUBLIC_KEY="MIIBIjANBgkqhkiG9w0BAQEFAAOCAQ8AMIIBCgKCAQEAusmvXC6RVgKpQut2OaZy4BOylbQh4WkT0b53iw1pHOh62IFPv1IWEc7WbaFuHpukP7Zw29lQqa7sTTUOT9mkMcBrRmifrE/mBsz650+IRs/2/qmETwB5PqeJN3tMaIZOKoXHRiIiTCTXsh2hyOgvcfiQyhO8T0y//18r9RpgjvctIIpTSxNCYZlGOsJYRNLMR7abv9hPvUZyKm0NjkifgZdh51dyva90RQiLSkOASmY4WLM6pCz61Ak2+6WSsYFIaVwM8xpPU5/mtf9an5kJitoHf7I5wt2l4ATmKXFYgTikHqp/vxODk4pEdXIacHZxtQOQK6GojsDwOjxC/xulmwIDAQAB";

		/// <summary>
		/// One tuning set per difficulty: Easy, Normal and Hard differ in FREQ_TIME (1.5, 1.2, 1),
		/// damage (3, 5, 7), cool-down (3, 5, 7) and super power score (5, 2, 5); FREQ is 1 and
		/// NEXT_WAVE 10 in all three.
		/// </summary>
		public const int EASY_ENEMY_FREQ = 1;
		public const float EASY_ENEMY_FREQ_TIME = 1.5f;
		public const int EASY_NEXT_WAVE = 10;
		public const int EASY_ENEMY_DAMAGE = 3;
		public const float EASY_COOL_DOWN_TIME = 3f;
		public const int EASY_SUPER_POWER_SCORE = 5;
		
		public const int NORMAL_ENEMY_FREQ = 1;
		public const float NORMAL_ENEMY_FREQ_TIME = 1.2f;
		public const int NORMAL_NEXT_WAVE = 10;
		public const int NORMAL_ENEMY_DAMAGE = 5;
		public const float NORMAL_COOL_DOWN_TIME = 5.0f;
		public const int NORMAL_SUPER_POWER_SCORE = 2;
		
		public const int HARD_ENEMY_FREQ = 1;
		public const float HARD_ENEMY_FREQ_TIME = 1f;
		public const int HARD_NEXT_WAVE = 10;
		public const int HARD_ENEMY_DAMAGE = 7;
		public const float HARD_COOL_DOWN_TIME = 7f;
		public const int HARD_SUPER_POWER_SCORE = 5;
		/// <summary>
		/// TeleportEffectHandler uses this as its scale tween length and destroys its object 0.1
		/// later plus any delay, e.g. 0.2 + 0.1 + 0.5 = 0.8 for a 0.5 delay.
		/// </summary>
		public const float TELEPORT_EFFECT_TIME = 0.2f;
		
		
		/// <summary>
		/// The help texts use \n as manual line breaks, so the on-screen layout depends on these
		/// exact break points.
		/// </summary>
		public const string INSTRUCTION_HEADING_TEXT = "How To Play!!!";
		public const string INSTRUCTION_TEXT = "Enemies try to enter stickman's village.\n Save village! Use Swipe to kill in-range enemies\nthrough sword or Tap enemies\nto kill using gun shot.When Super power bar is full,\nhave a button press on screen to activate it!";
		public const string INSTRUCTION2_TEXT = "Do not let the enemy cross the gate!\nTap on an enemy to shoot\nand swipe for sword kill.\nHeadshots will give you more points.\nGain Combos for higher score.\nWhen theRage Meter is full, long-press\nanywhere on the screen to unleash the Stickmans Fury.";
		
		/// <summary>
		/// Byte-backed with values starting at 1, so default(GameDifficulty) is 0, which names no
		/// member.
		/// </summary>
		public enum GameDifficulty : byte
		{
			Easy = Constants.NUMBER_1,
			Normal = Constants.NUMBER_2,
			Hard = Constants.NUMBER_3
		}
			
		public enum Count : byte
		{
			One = Constants.NUMBER_1,
			Two = Constants.NUMBER_2,
			Three = Constants.NUMBER_3,
			Four = Constants.NUMBER_4
		}

		/// <summary>
		/// Values 1 to 4 come from the NUMBER_ constants and 5 to 22 are literals; the range has no
		/// gaps, so any int from 1 to 22 cast to this enum names a member.
		/// </summary>
		public enum PlayerAnimEnum:byte
		{
			SowrdIdle = Constants.NUMBER_1,
			GunIdle = Constants.NUMBER_2,
			GunWalk = Constants.NUMBER_3,
			//Sowrd_Clicked
			SowrdHeadAttack = Constants.NUMBER_4,
			SowrdBodyAttack = 5,
			SowrdLegAttack = 6,
			//Gun_Clicked
			GunHeadShot = 7,
			GunBodyShot = 8,
			GunLegShot = 9,
			
			Telepot = 10,
			TelepotFast = 11,
			SuperPower = 12,
			ShootUp = 13,
			ShootVertical = 14,
			SPAnim = 15,
			AirDownShot = 16,
			AirInclineShot = 17,
			AirStraightShot = 18,
			GunAirIdle = 19,
			SowrdAirIdle = 20,
			SowrdTeleport = 21,
			GunTeleport = 22
		}

		/// <summary>
		/// No member has the value 3: EnemySowrdRun is 2 and EnemySowrdHeadKill is 4, so
		/// GetNameFromEnum((EnemyAnimEnum)3) returns null.
		/// </summary>
		public enum EnemyAnimEnum:byte
		{
			EnemySimpleRun = Constants.NUMBER_1,
			EnemySowrdRun = Constants.NUMBER_2,
			EnemySowrdHeadKill = Constants.NUMBER_4,
			EnemySowrdBodyKill = 5,
			EnemySowrdLegKill = 6,
			
			EnemyHeadKill = 7,
			EnemyBodyKill = 8,
			EnemyLegKill = 9,
			
			EnemyHeadChop = 10,
			EnemyBodyChop = 11,
			EnemyLegChop = 12,
			EnemyFastRun = 13,
			EnemyJump = 14					
		}

		/// <summary>
		/// Not byte-backed and numbered implicitly, so MainMenuScene is 0 and PlayScene is 1;
		/// GetNameFromEnum(SceneName.PlayScene) returns "PlayScene", equal to PLAY_SCENE.
		/// </summary>
		public enum SceneName
		{
			MainMenuScene,
			PlayScene
		}

		public enum RunningDirection:byte
		{
			Left = Constants.NUMBER_1,
			Right = Constants.NUMBER_2,
			TopLeft = Constants.NUMBER_3,
			TopRight = Constants.NUMBER_4
			
		}

		/// <summary>
		/// Path names of the kind ItweenPathAnim passes to iTweenPath.GetPath; each must equal the
		/// name of an existing iTweenPath.
		/// </summary>
		public const string RUNNING_FROM_LEFT_PATH = "lTorRunning";
		public const string RUNNING_FROM_LEFT_CLIFF_PATH = "lTorCliffRunning1";
		public const string RUNNING_FROM_LEFT_CLIFF_PATH2 = "lTorCliffRunning2";	
		public const string RUNNING_FROM_LEFT_CLIFF_PATH3 = "lTorCliffRunning3";	
		public const string RUNNING_FROM_RIGHT_PATH = "rTolRunning";
		public const string RUNNING_FROM_RIGHT_CLIFF_PATH = "rTolCliffRunning1";
		public const string RUNNING_FROM_RIGHT_CLIFF_PATH2 = "rTolCliffRunning2";
		public const string RUNNING_FROM_RIGHT_CLIFF_PATH3 = "rTolCliffRunning3";
		
		public const string ENEMY_OBJECT_NAME = "Eenemy";
		public const string RUNNING_OBJECT_PARENT = "RunningObjectsParent";

    }

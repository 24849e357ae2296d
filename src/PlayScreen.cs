/*
 * Runs the play screen of a game. On initialization it resets per-run state in the shared
 * GameState singleton, restores or pauses music and sets the super power meter. Each update hides
 * the charge UI while the meter is below 100. Once health runs out, it offers an extra life or
 * shows the result screen. Holding finger 0 fills a vertical bar; when the bar is full, enemies
 * freeze, spawning stops and the player's super power animation starts. Completion callbacks use
 * delayed Invoke calls to kill all enemies, restore spawning and the pause button, and refill the
 * meter if charges remain.
 */
using System;
using UnityEngine;

public class PlayScreen : BaseScreen
{

	[SerializeField]
	RunningObjSpawner runningObjParent;
	
	[SerializeField]
	GameObject comboObjParent;
	
	[SerializeField]
	GameObject layersParent;
	
	[SerializeField]
	public GameObject BG;
	
    [SerializeField]
	Camera mainCam;
	
	[SerializeField]
	tk2dCamera maintk2dCam;
	
	[SerializeField]
	GameObject fingerPressObj;

	[SerializeField]
	tk2dUIProgressBar sowrdProgressBar;

	[SerializeField]
	GameObject superPowerObj;

	[SerializeField]
	tk2dUIItem pauseButtonItem;

	[SerializeField]
	PlayerObjectHandler playerObjectHandler;

	[SerializeField]
	tk2dUIItem superPowerButtonItem;

	[SerializeField]
	tk2dSprite bloodSplatterItem;
	
	[SerializeField]
	GameObject explosionNew;
        
	public bool isSPAnimPlaying;
    GameState currentGameState;

	/// <summary>
	/// A value of -1 means no finger is tracked. Only finger index 0 passes the guard in
	/// OnFingerStationary, so this is only ever -1 or 0.
	/// </summary>
	int stationaryFingerIndex = -1;
    /// <summary>
    /// Seconds of holding before the bar starts to move. chargeTime is the number of seconds it
    /// then takes to fill.
    /// </summary>
    float chargeDelay = 0.1f;
    float chargeTime = 1f;


	bool isSuperPowercreated;
	bool isSuperPowerRunning;
	public Vector3 currentTouchPos;
 	bool isZooming;
	
	CallBack lifeDialogCallBack = new CallBack();

	public override void onInitialize ()
	{
		// -1 is Unity's SleepTimeout.NeverSleep, so the device screen stays on during play.
		Screen.sleepTimeout = -1;

		currentGameState = GameState.Instance;
        SingletonMonoBehaviour<ExtraGameManager>.Instance.SetGameNormalSpeed();

        ResetGamePlay();

		if(SingletonMonoBehaviour<CustomSoundManager>.Instance.isMusicOn )
			SingletonMonoBehaviour<CustomSoundManager>.Instance.resumeMusic();
		else
			SingletonMonoBehaviour<CustomSoundManager>.Instance.pauseMusic();

        // This runs after ResetGamePlay has reset GameState, so the meter value set here is the
        // one play starts with.
        CheckSuperPowerCount();
        NavigationalWindowManager.HideWindow();
	}

    public void CheckSuperPowerCount()
    {     
        // The meter is all-or-nothing: 100 while the stored charge counter is not empty, otherwise
        // 0.
        currentGameState.CurrentsuperPower = (currentGameState.IsSPCounterEmpty) ? 0 : 100;
    }

	void ResetGamePlay ()
	{
		GameState.Instance.ResetCurrentState();
		
		FingerPressObj.SetActive(false);
		sowrdProgressBar.Value = 0;
		sowrdProgressBar.gameObject.SetActive(false);
        bloodSplatterItem.gameObject.SetActive(false);
	}

	public override void onDestroy ()
	{
		GC.Collect();
	}

	public override void onUpdate ()
	{
        // With the meter below full, a hold can still show the bar, but this hides it again on the
        // next frame, so charging is only visible when a charge is ready.
        if (currentGameState.CurrentsuperPower < 100)
		{
            FingerPressObj.SetActive(false);
            sowrdProgressBar.gameObject.SetActive(false);
		}
        // IsCurrentResulScreenShown works as a latch so the dialog is raised once per death.
        // ContinueGamePlay clears it.
        if (currentGameState.IsHealthEmpty && !currentGameState.IsCurrentResulScreenShown)
        {
            currentGameState.IsCurrentResulScreenShown = true;
           
            ShowExtraLifeMsg();
           
        }

	}

	void OnPauseBtnClick ()
	{
		Utils.CreateGameObject("Prefabs/Pause2DUIRoot", new Vector3(6000,6000,6000) );
	}

	void OnPowerBtnClick()
	{
		// The button uses the teleport power, while a full hold uses the new super power. Both
		// paths freeze enemies first.
		FreezeAllEnemiesAnim();
        ActivateTeleportSuperPower();
	}

    public GameObject ComboObjParent
	{
		get{ return comboObjParent;}
	}
	
	public GameObject LayersParent {
		get { return layersParent;}
	}

	public bool IsSuperPowercreated {
		get { return isSuperPowercreated;}
		set { isSuperPowercreated = value;}
	}

    void OnFingerStationary(FingerMotionEvent e)
    {
        // Input is ignored while paused, after the death dialog, during the super power animation,
        // and for any finger other than index 0.
        if (currentGameState.IsGamePause || currentGameState.IsCurrentResulScreenShown || e.Finger.Index > 0 || isSPAnimPlaying)
            return;
        if (e.Phase == FingerMotionPhase.Started)
        {
            if (stationaryFingerIndex != -1) // Already have a stationary finger.
                return;
			
			stationaryFingerIndex = e.Finger.Index;  // Remember finger index.
        }
        else if (e.Phase == FingerMotionPhase.Updated)
        {
            // ElapsedTime counts from the start of the stationary hold, so the first chargeDelay
            // seconds leave the bar untouched.
            if (e.ElapsedTime < chargeDelay)
                return;

			if(!isSuperPowercreated)
			{
				isSuperPowercreated = true;	
				sowrdProgressBar.Value = 0;					
				sowrdProgressBar.gameObject.SetActive(true);
				sowrdProgressBar.IsVertical = true;
			}
			// Example: at 0.6 s elapsed, (0.6 - 0.1) / 1 gives 0.5, a half bar. The bar is full
			// from 1.1 s, and Clamp01 stops it going past 1.
			float progress = Mathf.Clamp01((e.ElapsedTime - chargeDelay) / chargeTime);
			sowrdProgressBar.Value = (progress);	
			if(sowrdProgressBar.Value >= 1)	
			{
				FingerPressObj.SetActive(false);
				// The flag is cleared before the power fires, so further Updated events in the
				// same hold cannot fire it twice. With no power stored, nothing freezes or fires.
				if(isSuperPowercreated && !currentGameState.IsSPCounterEmpty)
				{
					isSuperPowercreated = false;
					sowrdProgressBar.Value =0;
					pauseButtonItem.gameObject.SetActive(false);
					sowrdProgressBar.gameObject.SetActive(false);
					FreezeAllEnemiesAnim();
                    ActivateNewSuperPower();
				}

                // The meter is zeroed whenever the bar fills, even if no charge fired. The next
                // onUpdate then hides the bar.
                GameState.Instance.CurrentsuperPower = 0;
			}
        }
        else if (e.Phase == FingerMotionPhase.Ended)
        {
			if(e.Finger.Index == stationaryFingerIndex)
			{
				stationaryFingerIndex = -1;
			}
			
			// Releasing before the bar fills cancels the charge and empties the bar.
			if(IsSuperPowercreated)
			{
				IsSuperPowercreated = false;
				sowrdProgressBar.Value =0;
				sowrdProgressBar.gameObject.SetActive(false);
				
			}
        }
    }

    public GameObject FingerPressObj
    {
        get { return fingerPressObj; }
        set { fingerPressObj = value; }
    }
	
	public bool IsSuperPowerRunning {
		get { return isSuperPowerRunning;}
		set { isSuperPowerRunning = value;}
	}

	/// <summary>
	/// IsSuperPowerRunning stays true until KillAllEnemies clears it. Spawning also stays off until
	/// then.
	/// </summary>
	void FreezeAllEnemiesAnim ()
	{
		IsSuperPowerRunning = true;
		RunningObjSpawner runningObjSpawner = runningObjParent.GetComponent<RunningObjSpawner>();
		runningObjSpawner.EnableSpawning(false);
		EnemyObjectHandler[] allEnemies = runningObjParent.GetComponentsInChildren<EnemyObjectHandler>();
		foreach (EnemyObjectHandler enemyObj in allEnemies)
		{
			enemyObj.StopAnimation(true);
		}
	}

	void ActivateSuperPower()
	{
		//Bomb
		superPowerObj.SetActive(true);
		SingletonMonoBehaviour<CustomSoundManager>.Instance.playClipWithFileName("Sounds/bombLaunch");
		// The hit sound and shake come at 0.7 s, before enemies die at 1.1 s.
		Invoke("KillAllEnemies", 1.1f);
		Invoke("PlayBombHitSound", 0.7f);
	}

    void ActivateTeleportSuperPower()
    {
        if (!currentGameState.IsSPCounterEmpty)
        {
            superPowerButtonItem.gameObject.SetActive(false);
            // This spends one charge and zeroes the meter before the teleport starts. With no
            // charges left, nothing happens.
            currentGameState.CurrentSPCounter -= 1;
            GameState.Instance.CurrentsuperPower = 0;
            playerObjectHandler.StartTeleportSuperPowerStep(null,null);
        }
    }
    void ActivateNewSuperPower()
    {
        if (!currentGameState.IsSPCounterEmpty)
        {
            // Same charge handling as ActivateTeleportSuperPower, but it starts the other player
            // animation.
            superPowerButtonItem.gameObject.SetActive(false);
            currentGameState.CurrentSPCounter -= 1;
            GameState.Instance.CurrentsuperPower = 0;
            playerObjectHandler.StartNewSuperPowerAnim();
        }
    }

	public void ActiveLighting()
	{
		superPowerObj.SetActive(true);
	}
	
	public void DeActiveLighting()
	{
		superPowerObj.SetActive(false);
	}
	
	public void OnTeleportSuperPowerComplete()
	{
        explosionNew.SetActive(true);
		Invoke("DeactivateExplosion", 1f);
		// A zero-delay Invoke runs KillAllEnemies later, not within this call. The lighting is
		// switched off at 0.5 s and the explosion hidden at 1 s.
		Invoke("KillAllEnemies", 0.0f);
		Invoke("DeActiveLighting", 0.5f);
	}
	
	void DeactivateExplosion()
	{
		explosionNew.SetActive(false);
	}
	
	void PlayBombHitSound()
	{
        iTween.ShakeRotation(Utils.GetPlayScreen().BG, new Vector3(0, 0, 1), 0.15f, true);
        Handheld.Vibrate();
        SingletonMonoBehaviour<CustomSoundManager>.Instance.playClipWithFileName("Sounds/bombhit");
        
	}

	void KillAllEnemies ()
	{
		// Spawning is held off while every current child enemy plays its death animation, then
		// turned back on. The method also restores the pause button hidden by the hold path,
		// clears the running flag and refills the meter if charges remain.
		RunningObjSpawner runningObjSpawner = runningObjParent.GetComponent<RunningObjSpawner>();
		runningObjSpawner.EnableSpawning(false);
		EnemyObjectHandler[] allEnemies = runningObjParent.GetComponentsInChildren<EnemyObjectHandler>();
		foreach (EnemyObjectHandler enemyObj in allEnemies)
		{
			enemyObj.PlayDieAnimationWithSuperPower();
		}
		runningObjSpawner.EnableSpawning(true);
		pauseButtonItem.gameObject.SetActive(true);
		IsSuperPowerRunning = false;
        currentGameState.CurrentsuperPower = (currentGameState.IsSPCounterEmpty) ? 0 : 100;
	}
	
	public void ZoomCamEffect()
	{
		// isZooming blocks overlapping zoom tweens until ZoomEffectEndCallback or UpdateCamZoo
		// clears it.
		if(isZooming)
			return;
		
		isZooming = true;
		// UpdateCamZoom receives values from 1 up to 1.05 over 0.2 s, and ZoomOutCamEffect is the
		// named follow-up that brings the zoom back to 1.
		AnimationUtils.ItweenValueTo(true , maintk2dCam.gameObject , 0.2f, 1, 1.05f , gameObject , "UpdateCamZoom" , 0 , "ZoomOutCamEffect" , gameObject,null);
        
        
	}

	void ZoomOutCamEffect()
	{
		AnimationUtils.ItweenValueTo(false , maintk2dCam.gameObject , 0.2f, 1.05f, 1f , gameObject , "UpdateCamZoom" , 0.5f ,"ZoomEffectEndCallback" , gameObject,null);
	}

	void UpdateCamZoom(float valu)
	{
        maintk2dCam.ZoomFactor = valu;
	}
	
	void UpdateCamZoo()
	{
		// The zoom steps down 0.005 per call. Example: from 1.05 it takes about 10 calls to reach
		// 1, where it is snapped to exactly 1 and the guard is released.
		if(maintk2dCam.ZoomFactor > 1)
		{
			maintk2dCam.ZoomFactor = (maintk2dCam.ZoomFactor - 0.005f);
		}
		else
		{
			isZooming = false;
			maintk2dCam.ZoomFactor = 1;
		}
	}
	
	void ZoomEffectEndCallback()
	{
		isZooming = false;
	}

	public RunningObjSpawner RunningObjParent {
		get { return runningObjParent;}
	}
	
    public void ShowExtraLifeMsg()
    {
        if (!currentGameState.IsLiveCounterEmpty)
        {
            lifeDialogCallBack.AddItem(ButtonType.Cancel.ToString(), gameObject);
            lifeDialogCallBack.AddItem(ButtonType.Play.ToString(), "ContinueGamePlay");
            lifeDialogCallBack.AddItem(ButtonType.OK.ToString(), gameObject);
            lifeDialogCallBack.AddItem(ButtonType.Quit.ToString(), "ShowResultScreen");
            // If a dialog named "Continue?" already exists, this call removes it and shows no new
            // one.
            GameObject obj = GameObject.Find("Continue?");
            if (obj != null)
            {
                GameObject.Destroy(obj);
            }
            else
            {
                DialogManager.Show("Continue?", "Do you wish to use your extra life to continue?", " No ", " Yes ", lifeDialogCallBack, "Continue?");
            }
        }
        else
        {
            ShowResultScreen();
        }
    }
    public void ShowResultScreen()
    {
        currentGameState.IsCurrentResulScreenShown = true;
        Utils.ShowResultScreen();
    }
    public void ContinueGamePlay()
    {
        currentGameState.IsCurrentResulScreenShown = false;
        // Continuing restores health to 100, spends one life and reopens the latch so the next
        // death is detected again.
        currentGameState.CurrentVillageHealth = 100;        
        currentGameState.CurrentLiveCounter -= 1;
    }
	
	public tk2dSprite BloodSplatterItem {
		get { return bloodSplatterItem;}
	}
	
	public void ShowBloodSplatter()
	{
        BloodSplatterItem.gameObject.SetActive(true);
        // The alpha fades linearly from 1 to 0 over 1.5 s through setAlpha. The sprite object is
        // left active at alpha 0.
        iTween.ValueTo(gameObject, iTween.Hash("from", 1f, "to", 0f, "time", 1.5f, "easetype", "linear", "onupdate", "setAlpha"));		
    }

    public void setAlpha(float newAlpha)
    {
        // A white tint keeps the sprite's own colours, so only the transparency changes.
        BloodSplatterItem.color = new Color(1, 1, 1, newAlpha);
    }
}

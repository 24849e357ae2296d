/*
 * Drives the player sprite's clips, facing and teleports, and passes each action through the
 * isOtherAnimPlaying lock, which the attack and most teleport entry points check first. A teleport
 * records the start in playerLocalPos and the clamped target in teleportPos and plays a disappear
 * clip. After 0.15 s it spawns a trail of effect prefabs, then brings the player back through
 * ShowPlayer, ShowPlayerToSlice or ShowPlayerToSliceNear. An iTween named MovingDown then lowers
 * the player to the default height, and OnAnimComplete returns finished clips to an idle chosen by
 * grounded state. The super power path chains sword and teleport steps through teleportPosForSP
 * and superPowerStep.
 */
using UnityEngine;
using System.Collections.Generic;


public class PlayerObjectHandler : MonoBehaviour {

	[SerializeField]
	private tk2dSpriteAnimator tk2dSpriteAnimator;
	[SerializeField]
	private Transform leftBorderTrans;
	[SerializeField]
	private Transform rightBorderTrans;
	[SerializeField]
	private Transform leftBorderOtherTrans;
	[SerializeField]
	private Transform rightBorderOtherTrans;
	[SerializeField]
	private Transform playerDefaultPosTrans;
	[SerializeField]
	private Transform playerTopBorderTrans;
	[SerializeField]
	private Transform[] teleportPosForSP;

	/// <summary>
	/// PlayAnim sets this pair together: currentState is the clip now playing, which OnAnimComplete
	/// switches on, and prevsState is the one before it, which ShowPlayer uses to choose sword or
	/// gun idle.
	/// </summary>
	private Constants.PlayerAnimEnum prevsState;
	private Constants.PlayerAnimEnum currentState;
    
	/// <summary>
	/// While true, new attacks and most teleport requests are dropped; a 0.3 s timer, the arrival
	/// methods or OnAnimComplete clear it.
	/// </summary>
	private bool isOtherAnimPlaying;
    public bool isPurakAnimPlaying;
    /// <summary>
    /// Set to false when a teleport target's y differs from the default height, and back to true
    /// when the MovingDown tween completes.
    /// </summary>
    private bool isPlayerGrounded = true;

	/// <summary>
	/// Captured at the start of a teleport; the effect trail starts at its x, and its z is kept
	/// when the player is placed at teleportPos.
	/// </summary>
	private Vector3 playerLocalPos;

	private GameState currentGameState;

	private short superPowerStep;
    
    private Vector3 teleportPos;

	private List<RaycastHit2D> allSwipedEnemyObjs;
    private float basexPos;
    private EnemySlicer2D enemySliceObj;



	/// <summary>
	/// When set, StartTeleportEffect invokes the method with this name instead of ShowPlayer; the
	/// super power chain sets it to OnSPStepComplete, which clears it.
	/// </summary>
	string callBackFunc;

	// Use this for initialization
	void Start () 
	{
		currentGameState = GameState.Instance;
		tk2dSpriteAnimator.Play("SowrdIdle");
	}
	
	/// <summary>
	/// Called through Invoke by its string name, so renaming it breaks those calls.
	/// </summary>
	void SetOtherAnimVeriable()
	{
        
		isOtherAnimPlaying = false;

        
	}
    


	/// <summary>
	/// Ignored while timeScale is 0, while the result screen shows or while the lock is held; when
	/// an enemy is given, the player turns toward it by comparing local x.
	/// </summary>
	public void PlayAttacKAnim(Constants.PlayerAnimEnum anim,GameObject enemyObj = null)
	{
		if(Time.timeScale == 0 || currentGameState.IsCurrentResulScreenShown)
			return;
		
		if(isOtherAnimPlaying)
            return;
		
		isOtherAnimPlaying = true;
		
		// Enum values 7 to 9, 13 and 14 release the lock at once, and every other value holds it
		// for 0.3 s; for example, value 8 allows the next call right away, while value 2 blocks
		// calls until the timer fires.
		int index = (int)anim;
        if ((index >= 7 && index <= 9) || index == 13 || index == 14)
        {
            isOtherAnimPlaying = false;   
        }
        else
        {
            Invoke("SetOtherAnimVeriable", 0.3f);
        }
		if(enemyObj != null)
        {
            Vector3 posVect = enemyObj.transform.localPosition; 
            Vector3 playerVect = this.transform.localPosition;
			if(posVect.x < playerVect.x)
				FaceLeft();
			else
				FaceRight();
		}
		tk2dSpriteAnimator.Stop ();

		// Reattached here because PlaySuperPowerSowrdAction swaps in a different completion
		// handler.
		tk2dSpriteAnimator.AnimationCompleted = OnAnimComplete;

		PlayAnim(anim);

        
        // Values 7 to 9, 13, 14 and every value from 16 up get the gun sound; all other values get
        // the sword sound.
        if ((index >= 7 && index <= 9) || index == 13 || index == 14 || index >= 16 || index == 17 || index == 18)
        {
            CustomSoundManager.Instance.playClipWithFileName("Sounds/gunSound");
        }
        else
        {
            CustomSoundManager.Instance.playClipWithFileName("Sounds/SwordSlicingSound");
        }

	}

	/// <summary>
	/// Plain teleport with no clamping; StartTeleportEffect later brings the player back through
	/// ShowPlayer unless the super power chain has left callBackFunc set.
	/// </summary>
	public void PlayTeleportAnim(Vector3 targetPos)
	{
		if(isOtherAnimPlaying)
			return;
		
		isOtherAnimPlaying = true;

		tk2dSpriteAnimator.Stop ();
        playerLocalPos = this.transform.localPosition;

        if (targetPos.x < playerLocalPos.x)
			FaceLeft ();
		else
			FaceRight ();
       
		teleportPos = targetPos;

        ShowPLayerDisappear();
        // Cancels a running descent tween so it cannot move the player during the teleport.
        StopMovingDownAnim();
        Invoke ("StartTeleportEffect", 0.15f);
	}

    /// <summary>
    /// Teleport that ends in slicing; a zero target is ignored, and the swiped hits and the slicer
    /// are stored for ShowPlayerToSlice.
    /// </summary>
    public void PlayNewPurakTeleportAnim(Vector3 targetPos, List<RaycastHit2D> allSwipedEnemy,float xPos, EnemySlicer2D enemySlicer)
	{
		if(isOtherAnimPlaying || targetPos.Equals(Vector3.zero))
			return;
        // Clamp example: with default y 100 and top y 400, a target y of 50 becomes 100 and a
        // target y of 500 becomes 400.
        if (targetPos.y < playerDefaultPosTrans.localPosition.y)
        {
            targetPos = new Vector3(targetPos.x, playerDefaultPosTrans.localPosition.y, targetPos.z);
        }
        if (targetPos.y > playerTopBorderTrans.localPosition.y)
        {
            targetPos = new Vector3(targetPos.x, playerTopBorderTrans.localPosition.y,targetPos.z);
        }
		isOtherAnimPlaying = true;

		tk2dSpriteAnimator.Stop ();

		playerLocalPos = this.transform.localPosition;
        if (targetPos.x < playerLocalPos.x)
        {
            FaceLeft();
        }
        else
        {
            FaceRight();
        }

		teleportPos = targetPos;

		allSwipedEnemyObjs = allSwipedEnemy;

		// An x outside the borders takes the whole border position, which replaces y and z as
		// well; the overload without hits keeps y and z.
		if (teleportPos.x < leftBorderTrans.position.x)
        {
			teleportPos = leftBorderTrans.position;
        } else if (teleportPos.x > rightBorderTrans.position.x)
        {
            teleportPos = rightBorderTrans.position;
        }
        basexPos = xPos;
        enemySliceObj = enemySlicer;
        ShowPLayerDisappear();
        StopMovingDownAnim();
		Invoke ("StartFastTeleportEffect", 0.15f);
	}

    /// <summary>
    /// Purak teleport: y is clamped the same way, only x is clamped to the borders, no trail is
    /// drawn, and ShowPlayer runs after 0.15 s and clears isPurakAnimPlaying.
    /// </summary>
    public void PlayNewPurakTeleportAnim(Vector3 targetPos)
    {
        if (isOtherAnimPlaying)
            return;
        if (targetPos.y < playerDefaultPosTrans.localPosition.y)
        {
            targetPos = new Vector3(targetPos.x, playerDefaultPosTrans.localPosition.y, targetPos.z);
        }
        if (targetPos.y > playerTopBorderTrans.localPosition.y)
        {
            targetPos = new Vector3(targetPos.x, playerTopBorderTrans.localPosition.y, targetPos.z);
        }
        isOtherAnimPlaying = true;
        isPurakAnimPlaying = true;
        tk2dSpriteAnimator.Stop();

        playerLocalPos = this.transform.localPosition;
        if (targetPos.x < playerLocalPos.x)
        {
            FaceLeft();
        }
        else
        {
            FaceRight();
        }

        teleportPos = targetPos;
        if (teleportPos.x < leftBorderTrans.position.x)
        {
            teleportPos = new Vector3(leftBorderTrans.position.x, teleportPos.y, teleportPos.z);
        }
        else if (teleportPos.x > rightBorderTrans.position.x)
        {
            teleportPos = new Vector3(rightBorderTrans.position.x, teleportPos.y, teleportPos.z);
        }
        CustomSoundManager.Instance.playClipWithFileName("Sounds/PurakTeleport");
        ShowPLayerDisappear();
        StopMovingDownAnim();
        Invoke("ShowPlayer", 0.15f);
    }
    
	/// <summary>
	/// One hop of the super power chain; it sets the lock without checking it, and the Telepot
	/// clip's completion deactivates the player until OnSPStepComplete reactivates it.
	/// </summary>
	public void PlaySuperPowerTeleportAnim(Vector3 targetPos)
	{
		isOtherAnimPlaying = true;
		tk2dSpriteAnimator.Stop ();
		playerLocalPos = this.transform.localPosition;
		if (targetPos.x < playerLocalPos.x)
			FaceLeft ();
		else
			FaceRight ();

		teleportPos = targetPos;
        callBackFunc = "OnSPStepComplete";
		// The sword action left StartTeleportSuperPowerStep here; the teleport clip hides the hero.
		tk2dSpriteAnimator.AnimationCompleted = OnAnimComplete;
		PlayAnim (Constants.PlayerAnimEnum.Telepot);
		Invoke ("StartTeleportEffect",0.15f);
	}

    /// <summary>
    /// Same zero-target rejection and clamping as the slicing teleport, but it plays TelepotFast
    /// and ends in ShowPlayerToSliceNear, which kills enemies near the player.
    /// </summary>
    public void PlayFastTeleportAnim(Vector3 targetPos,EnemySlicer2D enemySlicer)
    {
        if (isOtherAnimPlaying || targetPos.Equals(Vector3.zero))
            return;
        if (targetPos.y < playerDefaultPosTrans.localPosition.y)
        {
            targetPos = new Vector3(targetPos.x, playerDefaultPosTrans.localPosition.y, targetPos.z);
        }
        if (targetPos.y > playerTopBorderTrans.localPosition.y)
        {
            targetPos = new Vector3(targetPos.x, playerTopBorderTrans.localPosition.y, targetPos.z);
        }
        isOtherAnimPlaying = true;

        tk2dSpriteAnimator.Stop();

        playerLocalPos = this.transform.localPosition;
        if (targetPos.x < playerLocalPos.x)
        {
            FaceLeft();
        }
        else
        {
            FaceRight();
        }

        teleportPos = targetPos;

        if (teleportPos.x < leftBorderTrans.position.x)
        {
            teleportPos = leftBorderTrans.position;
        }
        else if (teleportPos.x > rightBorderTrans.position.x)
        {
            teleportPos = rightBorderTrans.position;
        }

        enemySliceObj = enemySlicer;
        tk2dSpriteAnimator.AnimationCompleted = OnAnimComplete;
        PlayAnim(Constants.PlayerAnimEnum.TelepotFast);
        StopMovingDownAnim();
        Invoke("StartFastTeleportEffectToKillNear", 0.15f);
        
    }


	/// <summary>
	/// Attaching StartTeleportSuperPowerStep as the completion handler makes the end of each sword
	/// action start the next hop.
	/// </summary>
	private void PlaySuperPowerSowrdAction()
	{
		tk2dSpriteAnimator.Stop ();

		tk2dSpriteAnimator.AnimationCompleted = StartTeleportSuperPowerStep;
		PlayAnim(Constants.PlayerAnimEnum.SuperPower);
	}
    
	/// <summary>
	/// StartTeleportEffect invokes this by name at the end of a hop; it places the player at the
	/// current step, keeping playerLocalPos.z, and then advances the step before the sword action.
	/// </summary>
	public void OnSPStepComplete()
	{
        callBackFunc = null;
		this.gameObject.SetActive (true);

        teleportPos = teleportPosForSP[superPowerStep].localPosition;

		transform.localPosition = new Vector3 (teleportPos.x,teleportPos.y,playerLocalPos.z);
		superPowerStep++;
		PlaySuperPowerSowrdAction ();

	}
    
	/// <summary>
	/// With 3 positions, steps 0, 1 and 2 each teleport; at step 3 the play screen is notified, the
	/// lock is released, the step resets to 0 and sword idle plays.
	/// </summary>
	public void StartTeleportSuperPowerStep(tk2dSpriteAnimator animator,tk2dSpriteAnimationClip clip)
	{
        if (superPowerStep < teleportPosForSP.Length)
        {
            PlaySuperPowerTeleportAnim(teleportPosForSP[superPowerStep].localPosition);
        }
        else
		{
            Utils.GetPlayScreen().OnTeleportSuperPowerComplete();
            SetOtherAnimVeriable ();
			superPowerStep = 0;
			tk2dSpriteAnimator.Stop ();
			PlayAnim(Constants.PlayerAnimEnum.SowrdIdle);
		}
	}

    

	public void SetPlayerDefaultPos()
	{
		this.transform.localPosition = playerDefaultPosTrans.localPosition;
	}

	/// <summary>
	/// Hides by default; passing false shows the player.
	/// </summary>
	public void HidePLayer(bool shouldHide=true)
	{
		this.gameObject.SetActive (!shouldHide);
	}

	/// <summary>
	/// OnMoveDownComplete marks the player grounded and settles the current clip, and then the
	/// spawned SPAnimHandler takes over and keeps this object hidden until its clip ends.
	/// </summary>
	public void StartNewSuperPowerAnim()
	{
        StopMovingDownAnim();
        this.transform.localPosition = playerDefaultPosTrans.localPosition;
        OnMoveDownComplete();
		GameObject spObj = Utils.CreateGameObject ("Prefabs/SPPlayerPrfab", this.transform.parent.gameObject, this.transform.localPosition);
		SPAnimHandler spAnimScript = spObj.GetComponent<SPAnimHandler> ();
		spAnimScript.StartAnim (this);
	}

	/// <summary>
	/// SPAnimHandler calls this when its clip ends.
	/// </summary>
	public void OnNewSuperAnimComplete()
	{
		SetOtherAnimVeriable ();
		superPowerStep = 0;
		tk2dSpriteAnimator.Stop ();
		PlayAnim(Constants.PlayerAnimEnum.SowrdIdle);
	}
   
	/// <summary>
	/// Spawns one effect every 250 units along playerLocalPos.y, each delayed 0.01 s more than the
	/// last, and then runs ShowPlayerToSlice 0.2 s after the last delay.
	/// </summary>
	private void StartFastTeleportEffect()
	{
		CustomSoundManager.Instance.playClipWithFileName ("Sounds/teleport");

		float xDist = 0;
		float wait = 0;
		// Example: going from x 0 to 600 puts effects at 0, 250 and 500 with delays 0, 0.01 and
		// 0.02; wait ends at 0.03, so the player reappears at 0.23 s. An equal x still spawns one
		// effect.
		if (playerLocalPos.x <= teleportPos.x) {

			xDist = 250; wait = 0f;
			for (float i = playerLocalPos.x; i <= teleportPos.x; i += xDist) {
				GameObject go = Utils.CreateGameObject ("Prefabs/TeleportEffectPrefab", new Vector3 (i, playerLocalPos.y, playerLocalPos.z));
				if (go != null) {
					TeleportEffectHandler effScript = go.GetComponent<TeleportEffectHandler> ();
					effScript.StartScaleAnim (null, null, wait);
				}
				wait += 0.01f;
			}
		} else {

			xDist = -250; wait = 0f;
			// Leftward mirror: the first point is the start x, which always passes the >= test.
			for (float i = playerLocalPos.x; i >= teleportPos.x; i += xDist) {
				GameObject go = Utils.CreateGameObject ("Prefabs/TeleportEffectPrefab", new Vector3 (i, playerLocalPos.y, playerLocalPos.z));
				if (go != null) {
					TeleportEffectHandler effScript = go.GetComponent<TeleportEffectHandler> ();
					effScript.StartScaleAnim (null, null, wait);
				}
				wait += 0.01f;
			}
		}

        Invoke("ShowPlayerToSlice", wait + 0.2f);
    }

    /// <summary>
    /// Same trail as StartFastTeleportEffect, but it ends in ShowPlayerToSliceNear.
    /// </summary>
    private void StartFastTeleportEffectToKillNear()
    {
        CustomSoundManager.Instance.playClipWithFileName("Sounds/teleport");

        float xDist = 0;
        float wait = 0;
        if (playerLocalPos.x <= teleportPos.x)
        {

            xDist = 250; wait = 0f;
            for (float i = playerLocalPos.x; i <= teleportPos.x; i += xDist)
            {
                GameObject go = Utils.CreateGameObject("Prefabs/TeleportEffectPrefab", new Vector3(i, playerLocalPos.y, playerLocalPos.z));
                if (go != null)
                {
                    TeleportEffectHandler effScript = go.GetComponent<TeleportEffectHandler>();
                    effScript.StartScaleAnim(null, null, wait);
                }
                wait += 0.01f;
            }
        }
        else
        {

            xDist = -250; wait = 0f;
            for (float i = playerLocalPos.x; i >= teleportPos.x; i += xDist)
            {
                GameObject go = Utils.CreateGameObject("Prefabs/TeleportEffectPrefab", new Vector3(i, playerLocalPos.y, playerLocalPos.z));
                if (go != null)
                {
                    TeleportEffectHandler effScript = go.GetComponent<TeleportEffectHandler>();
                    effScript.StartScaleAnim(null, null, wait);
                }
                wait += 0.01f;
            }
        }

        Invoke("ShowPlayerToSliceNear", wait + 0.2f);
    }
	private void StartTeleportEffect()
	{
		CustomSoundManager.Instance.playClipWithFileName ("Sounds/teleport");
        
		float xDist = 0;
		float wait = 0;
		if (playerLocalPos.x <= teleportPos.x) {
           
            xDist = 250; wait = 0f;
			for (float i = playerLocalPos.x; i <= teleportPos.x; i += xDist) {
				GameObject go = Utils.CreateGameObject ("Prefabs/TeleportEffectPrefab", new Vector3 (i, playerLocalPos.y, playerLocalPos.z));
				if (go != null) {
					TeleportEffectHandler effScript = go.GetComponent<TeleportEffectHandler> ();
					effScript.StartScaleAnim (null, null, wait);
				}
				wait += 0.01f;
			}
		} else {
            
            xDist = -250; wait = 0f;
			for (float i = playerLocalPos.x; i >= teleportPos.x; i += xDist) {
				GameObject go = Utils.CreateGameObject ("Prefabs/TeleportEffectPrefab", new Vector3 (i, playerLocalPos.y, playerLocalPos.z));
				if (go != null) {
					TeleportEffectHandler effScript = go.GetComponent<TeleportEffectHandler> ();
					effScript.StartScaleAnim(null, null, wait);
				}
				wait += 0.01f;
			}
		}

		// callBackFunc is non-null only during the super power chain.
		if (callBackFunc == null) 
		{
			Invoke ("ShowPlayer", wait + 0.2f);
		} else 
		{
			Invoke (callBackFunc, wait + 0.2f);
		}
	}

	/// <summary>
	/// Clip names in the animation library must match the enum names exactly, for example
	/// SowrdIdle.
	/// </summary>
	public void PlayAnim (Constants.PlayerAnimEnum animEnum)
	{
		prevsState = currentState;
		currentState = animEnum;
		string animName = Utils.GetNameFromEnum<Constants.PlayerAnimEnum> (animEnum);

		tk2dSpriteAnimator.Play (animName);
	}

	private void FaceLeft()
	{
        // Facing is flipped by a 180-degree y rotation, not by negating the scale.
        this.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
    }

	private void FaceRight()
	{
        this.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
	}

	private void ShowPlayer()
	{
		isOtherAnimPlaying = false;
		this.gameObject.SetActive(true);
        // Any y other than the default height counts as airborne until MovingDown finishes.
        if (playerDefaultPosTrans.localPosition.y != teleportPos.y)
        {
            isPlayerGrounded = false;
        }
		this.transform.localPosition = new Vector3 (teleportPos.x, teleportPos.y, playerLocalPos.z);
        if (IsPlayerGrounded)
        {
            // prevsState here is the state from before the GunTeleport disappear clip; only
            // SowrdIdle keeps the sword on the ground, and any other state, including a sword
            // attack, falls back to gun idle.
            if (prevsState == Constants.PlayerAnimEnum.SowrdIdle)
            {
                PlayAnim(Constants.PlayerAnimEnum.SowrdIdle);
            }
            else
            {
                PlayAnim(Constants.PlayerAnimEnum.GunIdle);
            }
        }
        else
        {
            if(prevsState == Constants.PlayerAnimEnum.SowrdIdle || prevsState == Constants.PlayerAnimEnum.SowrdAirIdle )
            {
                PlayAnim(Constants.PlayerAnimEnum.SowrdAirIdle);
            }
            else
            {
                PlayAnim(Constants.PlayerAnimEnum.GunAirIdle);
            }
           
        }
        // The tween still runs at the default height, and its completion sets grounded and settles
        // the idle clip.
        MovePlayerToDefaultPos();
        isPurakAnimPlaying = false;
    }

	private void ShowPlayerToSlice()
	{
		isOtherAnimPlaying = false;
		this.gameObject.SetActive(true);
		this.transform.localPosition = new Vector3 (teleportPos.x, teleportPos.y, playerLocalPos.z);
		PlayAnim(Constants.PlayerAnimEnum.SowrdIdle);
		// Hands the hits stored by PlayNewPurakTeleportAnim to the slicer stored with them.
		enemySliceObj.KillAllEnemiedByTeleport(allSwipedEnemyObjs);
			
      
        MovePlayerToDefaultPos();
	}
    private void ShowPlayerToSliceNear()
    {
        isOtherAnimPlaying = false;
        this.gameObject.SetActive(true);
        this.transform.localPosition = new Vector3(teleportPos.x, teleportPos.y, playerLocalPos.z);
        // The head attack and the near kill come 0.1 s later, while the descent is queued now with
        // its own 0.5 s delay.
        Invoke("KillNearEnemies", 0.1f);

        MovePlayerToDefaultPos();
    }
    private void KillNearEnemies()
    {
        PlayAnim(Constants.PlayerAnimEnum.SowrdHeadAttack);
        enemySliceObj.KillAllEnemyNearPlayer();
    }
	/// <summary>
	/// LeftBorderTrans and RightBorderTrans are also the x limits used to clamp teleports.
	/// </summary>
	public Transform LeftBorderTrans
	{
		get
		{
			return leftBorderTrans;
		}
	}

	public Transform RightBorderTrans
	{
		get
		{
			return rightBorderTrans;
		}
	}

	public Transform LeftBorderOtherTrans
	{
		get
		{
			return leftBorderOtherTrans;
		}
	}

	public Transform RightBorderOtherTrans
	{
		get
		{
			return rightBorderOtherTrans;
		}
	}

    private void StopMovingDownAnim()
    {
        // Matches the tween name given in MovePlayerToDefaultPos.
        iTween.StopByName("MovingDown"); 
    }
    
    private void MovePlayerToDefaultPos()
    {
        if (playerDefaultPosTrans.localPosition.y != teleportPos.y)
        {
            isPlayerGrounded = false;
            
        }
        Invoke("CheckPlayerIdleAnim", 0.5f);
        // Only local y moves, at 250 units per second after a 0.5 s delay, so a drop from 600 to
        // 100 takes 2 s; the tween follows timeScale.
        iTween.MoveTo(this.gameObject, iTween.Hash("easeType",iTween.EaseType.linear,
                                                    "y", playerDefaultPosTrans.localPosition.y, "speed", 250f,    
                                                   "delay", 0.5f,
                                                   "islocal", true,
                                                   "oncomplete", "OnMoveDownComplete",
                                                   "oncompletetarget", this.gameObject,
                                                   "name", "MovingDown",
                                                   "ignoretimescale",false
                   ));
    }

    private void CheckPlayerIdleAnim()
    {
    }

    private void OnMoveDownComplete()
    {
        isPlayerGrounded = true;
        // Passing null arguments reuses the completion switch, so an air idle turns into its
        // ground idle.
        OnAnimComplete(null,null );
    }
    public bool IsPlayerGrounded
    {
        get
        {
            return isPlayerGrounded;
        }
    }

    /// <summary>
    /// Gun shots and sword attacks, including their air idles, return to an idle chosen by grounded
    /// state and release the lock. Teleport clips deactivate the player until an arrival method
    /// reactivates it, and other states do nothing.
    /// </summary>
    public void OnAnimComplete(tk2dSpriteAnimator animator,tk2dSpriteAnimationClip clip)
	{
		switch(currentState)
		{
		case Constants.PlayerAnimEnum.GunHeadShot:
		case Constants.PlayerAnimEnum.GunBodyShot:
		case Constants.PlayerAnimEnum.GunLegShot:
        case Constants.PlayerAnimEnum.AirDownShot:
        case Constants.PlayerAnimEnum.AirInclineShot:
        case Constants.PlayerAnimEnum.GunAirIdle:
        if (IsPlayerGrounded) 
            PlayAnim(Constants.PlayerAnimEnum.GunIdle);
        else
            PlayAnim(Constants.PlayerAnimEnum.GunAirIdle);
            isOtherAnimPlaying = false;
			break;
		case Constants.PlayerAnimEnum.SowrdHeadAttack:
		case Constants.PlayerAnimEnum.SowrdBodyAttack:
		case Constants.PlayerAnimEnum.SowrdLegAttack:
           
            case Constants.PlayerAnimEnum.SowrdAirIdle:
                if (IsPlayerGrounded)
                    PlayAnim(Constants.PlayerAnimEnum.SowrdIdle);
                else
                    PlayAnim(Constants.PlayerAnimEnum.SowrdAirIdle);
            isOtherAnimPlaying = false;
			break;
		case Constants.PlayerAnimEnum.Telepot:
			this.gameObject.SetActive (false);
			break;
		case Constants.PlayerAnimEnum.SowrdTeleport:
		case Constants.PlayerAnimEnum.GunTeleport:
				this.gameObject.SetActive (false);
				break;
		case Constants.PlayerAnimEnum.SuperPower:
			

			break;
		default:
			break;

		}
	}

	private void ShowPLayerDisappear()
	{
		// With OnAnimComplete attached, the player is deactivated when this clip ends.
		tk2dSpriteAnimator.AnimationCompleted = OnAnimComplete;
		PlayAnim(Constants.PlayerAnimEnum.GunTeleport);
	}
	
}

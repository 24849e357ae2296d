/*
 * Drives one enemy from spawn to removal. Start picks a random type (sword, plain runner or
 * jumper) and a random route, and iTween then moves the enemy along named paths. Completion
 * callbacks chain the cliff segments, and the last one calls onEnemyRunComplete, which damages the
 * village. A hit calls PlayDieAnimation, which plays a death clip for the body part that was hit;
 * the clip's completion callback onEnemyKilled awards score and super power. Both exits go through
 * DestroyEnemyObj, which balances the live-enemy count raised in Start, and Update pauses or
 * resumes movement while the result screen is up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyObjectHandler : MonoBehaviour {

    [SerializeField]
    private tk2dSpriteAnimator tk2dSpriteAnimator;

    [SerializeField]
    private GameObject bloodSplater;

    [SerializeField]
    private BoxCollider2D[] objColliders;

    [SerializeField]
    private Animator animatorObj;
  
    private GameState currentState;

    /// <summary>
    /// Remembers the last running state so that Update calls StopAnimation or ResumeAnimation once
    /// for each change of the result-screen flag, not on every frame.
    /// </summary>
    private bool isAnimationRUnning = true;


    /// <summary>
    /// Set when death starts. It refuses a second death and keeps Stop/ResumeAnimation away from a
    /// dying enemy.
    /// </summary>
    private bool isDying = false;

    private bool isEnemyWithSowrd = false;
    private bool isJumpingEnemy = false;

    /// <summary>
    /// The current anim state, for enemy in standing state for jumping
    /// </summary>
    private Constants.EnemyAnimEnum prevsAnimState, currentAnimState;


    /// <summary>
    /// Sword enemies take one extra hit: the first hit only increments this count, and the next hit
    /// can kill.
    /// </summary>
    private int hitCount = 0;
    /// <summary>
    /// Seconds to wait before a sword kill's death clip starts.
    /// </summary>
    private float attackDelay = 0.2f;
    /// <summary>
    /// Set only by the super-power kill, so that onEnemyKilled does not refill the super-power
    /// meter.
    /// </summary>
    private bool isDyingBySuperPower;

    private void Awake() {
        currentState = GameState.Instance;
    }

    private void Start() {
        // Counted on spawn; DestroyEnemyObj undoes this count.
        currentState.CurrentNoOfEnemies++;

        gameObject.SetActive(false);

        // Post-increment: the name uses the counter's value before it goes up, so successive
        // enemies get consecutive numbers.
        gameObject.name = "Eenemy" + currentState.CurrentEnemyCounter++;

        int animNumber;

        /// random movement directio: Top/bootm
        int runningDirection = Utils.GetRandomNumber(5, 9);

        /// random movement direction: Left/right
        int runningAnimDirection = Utils.GetRandomNumber(1, 5);


        // Type choice: a roll above 8 gives a sword enemy at scale 1.2, 5 to 8 gives a plain
        // runner, and anything else gives a jumper. For example, a roll of 6 plays the plain run
        // at scale 1.1 with the Animator disabled.
        int animType = Utils.GetRandomNumber(1, 10);

        // set animation
        if (animType > 8) {
            animNumber = (byte)Constants.EnemyAnimEnum.EnemySowrdRun;
            isEnemyWithSowrd = true;
            transform.localScale = new Vector3(1.2f, 1.2f, 1);
            // The Animator stays enabled only for jumpers, and ResumeAnimation re-enables it only
            // for them.
            animatorObj.enabled = false;
        } else if (animType > 4) {
            animNumber = (byte)Constants.EnemyAnimEnum.EnemySimpleRun;
            animatorObj.enabled = false;
            transform.localScale = new Vector3(1.1f, 1.1f, 1);
        } else {
            animNumber = (byte)Constants.EnemyAnimEnum.EnemyJump;
            runningDirection = Utils.GetRandomNumber(4, 6);
            transform.localScale = new Vector3(1.1f, 1.1f, 1);
            isJumpingEnemy = true;
        }

        PlayAnim((Constants.EnemyAnimEnum)animNumber);
        // The arguments cross names: runningAnimDirection becomes the direction that is switched
        // on, and runningDirection becomes the path time in seconds (drawn from a different range
        // for jumpers).
        StartRunningAnimation(runningAnimDirection, runningDirection);

        gameObject.SetActive(true);

    }

    /// <summary>
    /// Called by iTween when the last path segment ends. Unless super-user mode is on, village
    /// health drops by the current enemy damage, plus 1 more for a sword enemy; for example, damage
    /// 5 from a sword enemy costs 6. The first enemy to find health empty sets the result-screen
    /// flag, so the extra-life message is shown once.
    /// </summary>
    public void onEnemyRunComplete() {

        if (!Constants.isSuperUser) {
            currentState.CurrentVillageHealth -= currentState.CurrentEnemyDamage;

            if(isEnemyWithSowrd) {
                currentState.CurrentVillageHealth -= 1;
            }
        }
        if (currentState.IsHealthEmpty && !currentState.IsCurrentResulScreenShown) {
            currentState.IsCurrentResulScreenShown = true;
            Utils.GetPlayScreen().ShowExtraLifeMsg();
        }
        DestroyEnemyObj();
    }

    /// <summary>
    /// Completion callback of a death clip, installed by PlayAnimWithCallBack. Unity defers Destroy
    /// to the end of the frame, so the score and super-power updates below still run.
    /// </summary>
    public void onEnemyKilled(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip) {
        try {
            Destroy(gameObject);
        } catch (Exception) {
        }

        currentState.CurrentEnemyKilled++;
        currentState.CurrentScore += Constants.ENEMY_KILL_SCORE;
        if (!isDyingBySuperPower) {
            currentState.CurrentsuperPower += currentState.CurrentSuperPowerFreq;
        }
        DestroyEnemyObj();
    }

    /// <summary>
    /// The one place that decrements the live-enemy count before destroying, used by both the
    /// route-end path and the kill path.
    /// </summary>
    private void DestroyEnemyObj() {
        currentState.CurrentNoOfEnemies--;
        Destroy(gameObject);
    }

    /// <summary>
    /// Freezes path movement, the sprite clip and the Animator. A dying enemy is skipped so that
    /// its death clip keeps running.
    /// </summary>
    public void StopAnimation(bool shouldStop = true) {
        if (shouldStop && !IsDying) {
            iTween.Pause(gameObject);
            tk2dSpriteAnimator.Stop();
            animatorObj.enabled = false;
        }
    }

    public void ResumeAnimation(bool shouldResume = true) {
        if (shouldResume && !IsDying) {
            iTween.Resume(gameObject);
            tk2dSpriteAnimator.Play();
            if (isJumpingEnemy) {
                animatorObj.enabled = true;
            }
        }
    }

    private void Update() {
        
        // Edge-triggered on the shared result-screen flag: each change of the flag stops or
        // resumes this enemy once.
        if (currentState.IsCurrentResulScreenShown && isAnimationRUnning) {
            isAnimationRUnning = false;
            StopAnimation();
        } else if (!currentState.IsCurrentResulScreenShown && !isAnimationRUnning) {
            isAnimationRUnning = true;
            ResumeAnimation();
        }
    }

    /// <summary>
    /// Left and Right follow one path for the given time. The two top routes replace the time with
    /// a fresh random value and start a three-segment cliff path whose callbacks are chained below.
    /// </summary>
    private void StartRunningAnimation(int direction, float time) {
        Constants.RunningDirection runningDirection = (Constants.RunningDirection)direction;
        switch (runningDirection) {
            case Constants.RunningDirection.Left:
                gameObject.transform.localPosition = new Vector3(-1194.753f, -543f, -6.198f);
                // The 180-degree Y rotation mirrors enemies that start on the left so they face
                // the other way.
                gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
                AnimationUtils.ItweenPathAnim(time, gameObject, gameObject, "lTorRunning", 0, "onEnemyRunComplete", gameObject);
                break;

            case Constants.RunningDirection.Right:
                gameObject.transform.localPosition = new Vector3(1167f, -440f, -6.198f);
                AnimationUtils.ItweenPathAnim(time, gameObject, gameObject, "rTolRunning", 0, "onEnemyRunComplete", gameObject);
                break;

            case Constants.RunningDirection.TopLeft:
                time = Utils.GetRandomNumber(3, 6);
                gameObject.transform.localPosition = new Vector3(-1392.8f, 131.3614f, -6.198f);
                gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
                AnimationUtils.ItweenPathAnim(time, gameObject, gameObject, "lTorCliffRunning1", 0, "onLeftClifAnimation1Complete", gameObject);
                break;

            case Constants.RunningDirection.TopRight:
                time = Utils.GetRandomNumber(3, 6);
                gameObject.transform.localPosition = new Vector3(1392.8f, 140f, -6.198f);
                AnimationUtils.ItweenPathAnim(time, gameObject, gameObject, "rTolCliffRunning1", 0, "onRightClifAnimation1Complete", gameObject);
                break;
        }
    }

    /// <summary>
    /// Cliff routes run segment 1 for a random time, segment 2 in 0.8 s and segment 3 in 2 s. Only
    /// the last segment's callback reaches onEnemyRunComplete.
    /// </summary>
    private void onLeftClifAnimation1Complete() {
        AnimationUtils.ItweenPathAnim(0.8f, gameObject, gameObject, "lTorCliffRunning2", 0, "onLeftClifAnimation2Complete", gameObject);
    }

    private void onLeftClifAnimation2Complete() {
        AnimationUtils.ItweenPathAnim(2f, gameObject, gameObject, "lTorCliffRunning3", 0, "onEnemyRunComplete", gameObject);
    }

    private void onRightClifAnimation1Complete() {
        AnimationUtils.ItweenPathAnim(0.8f, gameObject, gameObject, "rTolCliffRunning2", 0, "onRightClifAnimation2Complete", gameObject);
    }

    private void onRightClifAnimation2Complete() {
        AnimationUtils.ItweenPathAnim(2f, gameObject, gameObject, "rTolCliffRunning3", 0, "onEnemyRunComplete", gameObject);
    }


    #region Enemy animation

    /// <summary>
    /// Returns true only when this hit starts a death. On a sword enemy's first hit, hitCount goes
    /// from 0 to 1, blood shows and the method returns false. A hit on an enemy that is already
    /// dying also returns false. Otherwise a heavy Rigidbody2D makes the body drop, isDying is set
    /// before the coroutine starts so later hits are refused, and the optional parent's iTween is
    /// stopped.
    /// </summary>
    public bool PlayDieAnimation(string objTag, bool isAttackedBySowrd = false,GameObject parent = null) {
        if (isEnemyWithSowrd && hitCount < 1) {
            hitCount++;
            if(bloodSplater != null) {
                bloodSplater.SetActive(true);
            }
            return false;
        }

        if (isDying) {
            return false;
        }

        Rigidbody2D rb = gameObject.AddComponent<Rigidbody2D>();
        rb.gravityScale = 100f;
        rb.mass = 100;
        rb.AddForce(new Vector2(0, -5));

        isDying = true;

        if(parent!= null) {
            iTween.Stop(parent);
        }       
        if (isAttackedBySowrd) {
            // Sword kills wait attackDelay (0.2 s) before the clip starts; other kills start at
            // once.
            StartCoroutine(PlayDieAnimationRoutine(objTag, isAttackedBySowrd, attackDelay));
        } else {
            StartCoroutine(PlayDieAnimationRoutine(objTag, isAttackedBySowrd));
        }
        return true;
    }

    /// <summary>
    /// After the wait, the death clip is chosen by the hit collider's tag and by the weapon, and
    /// sword enemies use their own clip for each part. Every listed clip ends in onEnemyKilled.
    /// Head hits add a bonus, which differs between sword and non-sword attacks.
    /// </summary>
    private IEnumerator PlayDieAnimationRoutine(string objTag, bool isAttackedBySowrd = false, float waitTime=0) {
		yield return new WaitForSeconds (waitTime);
        switch (objTag) {
            case "EnemyHead":
                if (isAttackedBySowrd) {
                    currentState.CurrentScore += Constants.ENEMY_HEAD_KILL_SCORE;
                    PlayAnimWithCallBack(isEnemyWithSowrd ? Constants.EnemyAnimEnum.EnemySowrdHeadKill : Constants.EnemyAnimEnum.EnemyHeadChop, onEnemyKilled);
                } else {
                    currentState.CurrentScore += Constants.ENEMY_HEAD_SHOTL_SCORE;
                    PlayAnimWithCallBack(isEnemyWithSowrd ? Constants.EnemyAnimEnum.EnemySowrdHeadKill : Constants.EnemyAnimEnum.EnemyHeadKill, onEnemyKilled);
                }

                // A head kill has a random chance to start the slow-motion critical-strike effect
                // 0.08 s later; Invoke calls SlowKillEffect by its name.
                int anim = Utils.GetRandomNumber(1, 10);

                if (anim > 8) {
                    Invoke("SlowKillEffect", 0.08f);
				}
                break;

            case "EnemyBody":
                if (isAttackedBySowrd) {
                    PlayAnimWithCallBack(isEnemyWithSowrd ? Constants.EnemyAnimEnum.EnemySowrdBodyKill : Constants.EnemyAnimEnum.EnemyBodyChop, onEnemyKilled);
                } else {
                    PlayAnimWithCallBack(isEnemyWithSowrd ? Constants.EnemyAnimEnum.EnemySowrdBodyKill : Constants.EnemyAnimEnum.EnemyBodyKill, onEnemyKilled);
                }
                break;

            case "EnemyLeg":
                if (isAttackedBySowrd) {
                    PlayAnimWithCallBack(isEnemyWithSowrd ? Constants.EnemyAnimEnum.EnemySowrdLegKill : Constants.EnemyAnimEnum.EnemyLegChop, onEnemyKilled);
                } else {
                    PlayAnimWithCallBack(isEnemyWithSowrd ? Constants.EnemyAnimEnum.EnemySowrdLegKill : Constants.EnemyAnimEnum.EnemyLegKill, onEnemyKilled);
                }
                break;
        }

        // Plays one of the numbered kill sounds. If playback throws, the error is logged and
        // swallowed so the death sequence is not cut short.
        int ranSounNum = Utils.GetRandomNumber(1, 5);
        try {
            SingletonMonoBehaviour<CustomSoundManager>.Instance.playClipWithFileName("Sounds/kill" + ranSounNum);
        } catch (Exception) {
            Debug.Log("enemyObjectHandler PlayDieAnimation()");
        }
    }

    /// <summary>
    /// Plays a movement clip by its enum name and sends the clip's animation events to
    /// OnAnimTriggered. Used at spawn and after a jump.
    /// </summary>
    private void PlayAnim(Constants.EnemyAnimEnum animEnum) {
        prevsAnimState = currentAnimState;
        currentAnimState = animEnum;

        string animName = Utils.GetNameFromEnum<Constants.EnemyAnimEnum>(animEnum);

        tk2dSpriteAnimator.Stop();
        tk2dSpriteAnimator.AnimationEventTriggered = OnAnimTriggered;
        tk2dSpriteAnimator.Play(animName);
    }

    /// <summary>
    /// Plays a clip by its enum name and installs the given completion callback, replacing any
    /// earlier one. Used for death clips and for the jump; once the enemy is dying, it also shows
    /// the blood splatter.
    /// </summary>
    private void PlayAnimWithCallBack(Constants.EnemyAnimEnum animEnum, Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> OnAnimComplete) {
        prevsAnimState = currentAnimState;
        currentAnimState = animEnum;

        string animName = Utils.GetNameFromEnum<Constants.EnemyAnimEnum>(animEnum);

        tk2dSpriteAnimator.Stop();
        tk2dSpriteAnimator.AnimationCompleted = OnAnimComplete;
        tk2dSpriteAnimator.Play(animName);

        if (isDying && bloodSplater != null) {
            bloodSplater.SetActive(true);
        }
    }

    /// <summary>
    /// Event value 16 in the running clip switches to the jump clip. When the jump ends,
    /// OnJumpAnimComplete carries on with the fast run.
    /// </summary>
    public void OnAnimTriggered(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip, int trigerVal) {
        switch (trigerVal) {
            case 16:
                PlayAnimWithCallBack(Constants.EnemyAnimEnum.EnemyJump, OnJumpAnimComplete);
                break;
        }
    }

    public void OnJumpAnimComplete(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip) {
        PlayAnim(Constants.EnemyAnimEnum.EnemyFastRun);
    }

    #endregion


    public bool IsDying {
        get {
            return isDying;
        }

        set {
            isDying = value;
        }
    }

    private void DisableEnemyColliders(bool enabled) {
        foreach (var collider in objColliders) {
            collider.enabled = enabled;
        }
    }

    private void DisableEnemyColliders() {
        bool enabled = true;
        foreach (var collider in objColliders) {
            collider.enabled = enabled;
        }
    }

    public BoxCollider2D[] ObjColliders {
        get {
            return objColliders;
        }
    }

    /// <summary>
    /// Kill used by the super power: it skips the sword enemy's extra hit and the delay, always
    /// takes the body-death branch, and sets the flag so no super power is refunded. Returns false
    /// if the enemy is already dying.
    /// </summary>
    public bool PlayDieAnimationWithSuperPower() {
        if (isDying) {
            return false;
        }

        isDying = true;

        Rigidbody2D rb = gameObject.AddComponent<Rigidbody2D>();
        rb.gravityScale = 100f;
        rb.mass = 100;
        rb.AddForce(new Vector2(0, -5));

        isDyingBySuperPower = true;
 
        StartCoroutine(PlayDieAnimationRoutine("EnemyBody", false, 0));
       
        return true;
    }


    /// <summary>
    /// Spawns the critical-strike banner under the play screen through CreateGameObjectIfNotExist,
    /// keyed by its clone name. It then switches the game to its conditional slow speed and zooms
    /// the camera.
    /// </summary>
    private void SlowKillEffect() {
		Utils.CreateGameObjectIfNotExist ("Prefabs/CriticalStrikePrefab",
			"CriticalStrikePrefab(Clone)",
			Vector3.zero, 
			Utils.GetPlayScreen().gameObject);

		SingletonMonoBehaviour<ExtraGameManager>.Instance.SetConditionalGameSlowSpeed ();
		Utils.GetPlayScreen().ZoomCamEffect();
    }
}

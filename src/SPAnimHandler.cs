/*
 * Plays the super power clip on a separate object that stands in for the player, hides the player
 * meanwhile and drives the play screen from clip events. StartAnim must run first, because Update
 * and both handlers use the player and the play screen it stores. When the clip ends, the object
 * destroys itself and hands control back to PlayerObjectHandler.
 */
using UnityEngine;

public class SPAnimHandler : MonoBehaviour {

	[SerializeField]
	private tk2dSpriteAnimator tk2dSpriteAnimator;
	[SerializeField]
	private GameObject sparkObj;

	private PlayerObjectHandler parentObj;
	private PlayScreen playScreenObj;
    
    public void StartAnim(PlayerObjectHandler pObj)
    {
		parentObj = pObj;
        this.transform.localPosition = parentObj.transform.localPosition;
		parentObj.gameObject.SetActive (false);
        tk2dSpriteAnimator.Stop();
        tk2dSpriteAnimator.AnimationCompleted = OnAnimComplete;
        CustomSoundManager.Instance.playClipWithFileName("Sounds/SuperPowerSound");
        
        string animName = Utils.GetNameFromEnum<Constants.PlayerAnimEnum>(Constants.PlayerAnimEnum.SPAnim);
        
        tk2dSpriteAnimator.Play(animName);
		tk2dSpriteAnimator.AnimationEventTriggered = OnAnimTriggered;
		playScreenObj = Utils.GetPlayScreen ();
		playScreenObj.isSPAnimPlaying = true;
    }

	void Update()
	{
		// Runs every frame, so nothing can show or move the player during the clip.
		parentObj.HidePLayer ();
		parentObj.SetPlayerDefaultPos ();
	}
	public void OnAnimTriggered(tk2dSpriteAnimator animator,tk2dSpriteAnimationClip clip,int trigerVal)
	{
		// The values come from the clip's frame events: 10 and 26 toggle the spark, 40 lights the
		// screen and 42 reports completion; other values are ignored.
		switch (trigerVal)
		{
		    case 10:
                    sparkObj.SetActive(true);
			break;
		case 26:
                    sparkObj.SetActive(false);
			break;
		case 40:
                    playScreenObj.ActiveLighting();
			break;
		case 42:
                    playScreenObj.OnTeleportSuperPowerComplete();
			break;
		default:
			break;
		}
	}
    
    public void OnAnimComplete(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip)
    {
		Destroy (this.gameObject);
		parentObj.OnNewSuperAnimComplete ();
		parentObj.gameObject.SetActive (true);
		playScreenObj.isSPAnimPlaying = false;
    }
}

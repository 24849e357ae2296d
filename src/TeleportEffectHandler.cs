/*
 * Scales its own object up with a back ease over TELEPORT_EFFECT_TIME, calls funcName on itself
 * with callBackGameObject as the argument when funcName is set, then destroys itself shortly
 * afterwards.
 */
using UnityEngine;

public class TeleportEffectHandler : MonoBehaviour
{

		private Vector3 scaleTo = new Vector3 (2.5f, 2.5f, 1f);
	
		public void StartScaleAnim (GameObject callBackGameObject, string funcName, float delay)
		{
				AnimationUtils.ItweenScaleTo (scaleTo, Constants.TELEPORT_EFFECT_TIME, gameObject, gameObject, delay, funcName, callBackGameObject, iTween.EaseType.easeInOutBack);
				Destroy (gameObject, Constants.TELEPORT_EFFECT_TIME + 0.1f + delay);
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}

}

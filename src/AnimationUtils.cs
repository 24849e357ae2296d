/*
 * Static helpers that wrap iTween: each builds an argument Hashtable from its parameters and
 * passes it to iTween.MoveTo along a named path, iTween.ScaleTo or iTween.ValueTo. All three
 * return without tweening when target is null. They add the delay key only for positive delays and
 * name the tween after the target. Completion keys are added only when a callback name is given.
 */
using System.Collections;
using UnityEngine;

    public class AnimationUtils
    {
       /// <summary>
       /// classObject receives the completion callback; easing for the path tween is fixed at
       /// linear over animT seconds.
       /// </summary>
       public static void ItweenPathAnim (float animT, GameObject classObject, GameObject target, string tweenPathString,
                                    float delay = 0f, string callBackFunc = null, GameObject callBackParamObj = null)
        {
                // A null or empty path name returns before any Hashtable is built, so nothing
                // moves and no callback fires.
                if (target == null || tweenPathString == null || tweenPathString.Equals (string.Empty)) {
                        return;
                }
               
                Hashtable ht = new Hashtable ();
                if (delay > 0f) {
                        ht.Add ("delay", delay);
                }
                ht.Add ("name", target.name);
                // false stops iTween from generating a lead-in curve from the object's current
                // position to the first path point.
                ht.Add ("movetopath", false);
               
                ht.Add ("time", animT);
                 
                if (callBackFunc != null) {
                        ht.Add ("oncomplete", callBackFunc);
                        ht.Add ("oncompletetarget", classObject);
                        // oncompleteparams is set only when both a callback name and a parameter
                        // object are given; otherwise the callback runs with no argument.
                        if (callBackParamObj != null) {
                                ht.Add ("oncompleteparams", callBackParamObj);
                        }
                }
               
                ht.Add ("easeType", "linear");
                ht.Add ("path", iTweenPath.GetPath (tweenPathString));
               
                iTween.MoveTo (target, ht);
        }
       
        /// <summary>
        /// Unlike the path tween, easing is a parameter here, and ignoretimescale is passed
        /// through, so true lets the scale run while Time.timeScale is 0.
        /// </summary>
        public static void ItweenScaleTo (Vector3 scaleTrans, float animT, GameObject classObject, GameObject target,
                                   float delay = 0f, string callBackFunc = null, GameObject callBackParamObj = null, iTween.EaseType easeType = iTween.EaseType.linear, bool ignoreTimeScale = false)
        {
                if (target == null) {
                        return;
                }
               
                Hashtable ht = new Hashtable ();
                if (delay > 0f) {
                        ht.Add ("delay", delay);
                }
                ht.Add ("name", target.name);
                ht.Add ("scale", scaleTrans);
                ht.Add ("ignoretimescale",ignoreTimeScale);
                ht.Add ("time", animT);
               
                if (callBackFunc != null) {
                        ht.Add ("oncomplete", callBackFunc);
                        ht.Add ("oncompletetarget", classObject);
                        if (callBackParamObj != null) {
                                ht.Add ("oncompleteparams", callBackParamObj);
                        }
                }
                
                ht.Add ("easeType", easeType);
               
                iTween.ScaleTo (target, ht);
        }

		/// <summary>
		/// Tweens a float from 'from' to 'to' and hands each intermediate value to
		/// tweenOnUpdateCallBack on onupdatetarget; target itself is not moved.
		/// </summary>
		public static void ItweenValueTo (bool ignoreTimeScale, GameObject target, float animT, float from, float to, GameObject onupdatetarget, 
								  string tweenOnUpdateCallBack, float delay = 0f, string callBackFunc = null, GameObject classObject = null, GameObject callBackParamObj = null)
		{
				if (target == null) {
						return;
				}
				
				Hashtable ht = new Hashtable ();
				if (delay > 0f) {
						ht.Add ("delay", delay);
				}
				ht.Add ("name", target.name);

				ht.Add ("from", from);
				ht.Add ("to", to);
				ht.Add ("time", animT);
				ht.Add ("ignoretimescale", ignoreTimeScale);
				ht.Add ("onupdatetarget", onupdatetarget);
				// The update keys are added even when null, unlike the optional completion keys.
				ht.Add ("onupdate", tweenOnUpdateCallBack);
				
				if (callBackFunc != null) {
						ht.Add ("oncomplete", callBackFunc);
						ht.Add ("oncompletetarget", classObject);
						if (callBackParamObj != null) {
								ht.Add ("oncompleteparams", callBackParamObj);
						}
				}
				
				ht.Add ("easeType", "linear");
				
				iTween.ValueTo (target, ht);
		}
		
	}

/*
 * Startup screen that runs FBManager, CustomSoundManager, ExtraGameManager and IAPManager setup,
 * then fills a progress bar on a repeating timer and force-loads the main menu scene when the bar
 * reaches 1.
 */
using UnityEngine;

	public class SplashScreen : BaseScreen
	{
		[SerializeField]
		tk2dUIProgressBar progressBar;

		void OnApplicationPause (bool pauseStatus)
		{
				if (!pauseStatus) {
						CustomSoundManager.Instance.pauseMusic ();
				}
		}

		public override void onInitialize ()
		{
				FBManager.Instance.CallFBInit ();
				progressBar.Value = 0.3f;
				LoadGameState ();
		}

		public override void onDestroy ()
		{

		}

		public override void onUpdate ()
		{

		}
		
		private void IncreaseProgressWithDelay ()
		{
				// From 0.3, adding 0.005 every 0.05 s takes about 140 ticks, roughly 7 seconds;
				// CancelInvoke stops the timer before the scene change.
				progressBar.Value += 0.005F;
				if (progressBar.Value >= 1) {
						CancelInvoke ("IncreaseProgressWithDelay");
						Utils.LoadSceneForcefully (Constants.MAIN_SCENE);
				}
		}
	
		private void LoadGameState ()
		{
				CustomSoundManager.Instance.instantiateManager ();
				ExtraGameManager.Instance.LoadGameState ();
				IAPManager.Instance.InitIAP (Constants.INAPP_PUBLIC_KEY);
				InvokeRepeating ("IncreaseProgressWithDelay", 0f, 0.05f);
		}

}

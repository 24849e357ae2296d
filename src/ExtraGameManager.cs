/*
 * A singleton that picks the tk2d asset scale from the screen height and toggles a quit
 * confirmation when Escape is pressed. It also loads saved counters and purchases, and controls
 * Time.timeScale for stopped, normal and a short slow-down.
 */
using UnityEngine;

public class ExtraGameManager : SingletonMonoBehaviour<ExtraGameManager>
{		
    // This is for Initialiuzation
    private ExtraGameManager()
    {
    }
    // Screen may not be read in a MonoBehaviour constructor, so the size is set on Awake.
    private void Awake()
    {
        SetAsstesSize();

    }
    void SetAsstesSize()
    {
        // Heights of 960 and up use 4x, 480 to 959 use 2x, and lower ones use 1x. A 1136-pixel
        // screen gets 4x and an 800-pixel one gets 2x.
        if(Screen.height >= 960f)
        {
            Debug.Log("4x " + Screen.height);
            tk2dSystem.CurrentPlatform = "4x";
        }
        else if(Screen.height >= 480f)
        {
            Debug.Log("2x "+ Screen.height);
            tk2dSystem.CurrentPlatform = "2x";
        }
        else
        {
            Debug.Log("1x " + Screen.height);
            tk2dSystem.CurrentPlatform = "1x";
        }
    }
    private void ResumeGame()
    {
        GameObject obj = GameObject.Find("Pause2DUIRoot(Clone)");
        // The game stays paused while a pause screen is open.
        if (obj == null)
        {
            Utils.PauseGame(false);
        }
    }

    public void ShowQuitDialog()
    {
        // The dialog sends these method names to this GameObject: No (left) calls ResumeGame and
        // Yes (right) calls quitApplication. Because AddItem ignores existing keys, repeated calls
        // keep the first entries.
        quitGameCallBack.AddItem("" + AlertDialogHandler.RIGHT_OBJ_INDEX, gameObject);
        quitGameCallBack.AddItem("" + AlertDialogHandler.RIGHT_FUNC_INDEX, "quitApplication");

        quitGameCallBack.AddItem("" + AlertDialogHandler.LEFT_OBJ_INDEX, gameObject);
        quitGameCallBack.AddItem("" + AlertDialogHandler.LEFT_FNC_INDEX, "ResumeGame");

        GameObject gObj = GameObject.Find("Quit!!!");
        // The dialog is found by the name passed as dialogName, so a second Escape closes an open
        // dialog and resumes the game instead of opening another.
        if (gObj != null)
        {
            Destroy(gObj);
            ResumeGame();
        }
        else
        {
            Utils.PauseGame(true);
            DialogManager.Show("Quit!!!", "Are you sure you want to quit Game?", " No ", " Yes ", quitGameCallBack, "Quit!!!");
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ShowQuitDialog();
        }
    }

    private void OnApplicationPause(bool pauseStatus)
    {
        if (!pauseStatus) 
        {
            Debug.LogError("Resume Called");
        }
    }

    private CallBack quitGameCallBack = new CallBack();
    private bool isSlow = false;

    public void quitApplication() 
    {
        Application.Quit();
    }

    public void LoadGameState() 
    {
        quitGameCallBack.AddItem("" + AlertDialogHandler.RIGHT_OBJ_INDEX, gameObject);
        quitGameCallBack.AddItem("" + AlertDialogHandler.RIGHT_FUNC_INDEX, "quitApplication");

        GameState.Instance.CurrentLiveCounter = PlayerPrefsManager.Instance.GetInt("HEALTH_COUNT_KEY", 1);
        GameState.Instance.CurrentSPCounter = PlayerPrefsManager.Instance.GetInt("P_COUNT_KEY", 1);

        IAPManager.Instance.GetIAPProducts();
        IAPManager.Instance.RestoreCompletedTransaction();
        SetQAUserState();
    }

    private void SetQAUserState()
    {
        if (Constants.isSuperUser)
        {            
        }
    }
	
    public void SetGameNormalSpeed()
    {
        Time.timeScale = 1f;
        isSlow = false;
    }

    public void SetGameSpeedStopped()
    {
        Time.timeScale = 0f;
    }

    public void SetConditionalGameSlowSpeed()
    {
        // The guard keeps overlapping calls from stacking. Invoke runs on scaled time, so 0.2
        // seconds at a timeScale of 0.2 lasts about one real second before SetGameNormalSpeed
        // clears isSlow.
        if (isSlow)
        {
            return;
        }

        isSlow = true;

        int rand = Utils.GetRandomNumber(0, 20);
        Time.timeScale = 0.2f;
        Invoke("SetGameNormalSpeed", 0.2f);
    }

    public void ClearMemory()
    {        
        // Invoke also runs on scaled time, so while SetGameSpeedStopped holds timeScale at 0, the
        // cleanup waits until time moves again.
        Invoke("MemoryCleanThread", 0.1f);
    }

    private void MemoryCleanThread()
    {       
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }
}

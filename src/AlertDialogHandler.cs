using UnityEngine;

/// <summary>
/// The six indices are CallBack keys in string form: "0" holds the left target GameObject and "1"
/// the method name sent to it. Right uses 2/3 and middle 4/5.
/// </summary>
public class AlertDialogHandler : BaseScreen
{
    public const int LEFT_OBJ_INDEX = 0;
    public const int LEFT_FNC_INDEX = 1;
    public const int RIGHT_OBJ_INDEX = 2;
    public const int RIGHT_FUNC_INDEX = 3;
    public const int MIDDLE_OBJ_INDEX = 4;
    public const int MIDDLE_FUNC_INDEX = 5;
    
    [SerializeField]
    tk2dUIItem leftButton;

    [SerializeField]
    tk2dUIItem middleutton;

    [SerializeField]
    tk2dUIItem rightButton;

    [SerializeField]
    tk2dTextMesh headingText;

    [SerializeField]
    tk2dTextMesh msgText;

    [SerializeField]
    tk2dCamera cam;

    private CallBack callBackItems;
    /// <summary>
    /// Each open dialog's camera gets a depth one above the last, so the newest dialog draws on
    /// top. onDestroy gives the depth back.
    /// </summary>
    private static int camDepth = 86;
    private static float rootYPos = 6000f;

    public override void onInitialize()
    {      
        leftButton.OnClick += OnLeftBtnClickListner;
        rightButton.OnClick += OnRightBtnClickListner;
        middleutton.OnClick += OnMiddleBtnClickListner;
        cam.GetComponent<Camera>().depth = camDepth++;

        Vector3 localPos = gameObject.transform.localPosition;
        // Each dialog sits 600 units above the previous one so stacked dialogs do not overlap. The
        // first one lands at y 6600.
        rootYPos += 600;
        gameObject.transform.localPosition = new Vector3(localPos.x, rootYPos, localPos.z);
    }

    public override void onDestroy()
    {
        // This mirrors the += 600 in onInitialize, however the dialog is destroyed.
        rootYPos -= 600;
        camDepth--;
    }

    public override void onUpdate()
    {
    }

    private void CloseDialog()
    {        
        Destroy(gameObject);
    }

    private void OnLeftBtnClickListner()
    {
        // The callback is sent before Destroy, and Destroy only takes effect at the end of the
        // frame, so the handler runs while the dialog still exists.
        SendCallBack(LEFT_OBJ_INDEX, LEFT_FNC_INDEX);
        CloseDialog();
    }

    private void OnRightBtnClickListner()
    {
        SendCallBack(RIGHT_OBJ_INDEX, RIGHT_FUNC_INDEX);
        CloseDialog();
    }

    private void OnMiddleBtnClickListner()
    {
        SendCallBack(MIDDLE_OBJ_INDEX, MIDDLE_FUNC_INDEX);
        CloseDialog();
    }

    private void SendCallBack(int objIndex, int funcIndex)
    {
        // If there is no CallBack, or a key is missing for this button, the click only closes the
        // dialog.
        if (callBackItems != null)
        {
            GameObject gObject = (GameObject)callBackItems.GetUIItem(objIndex.ToString());
            string functionName = (string)callBackItems.GetItem(funcIndex.ToString());

            if (gObject != null && functionName != null)
            {
                // The target receives itself as the message argument. The method must exist on one
                // of its components, or Unity logs an error.
                gObject.SendMessage(functionName, gObject);
            }
        }
    }
    /// <summary>
    /// Show the Alert Dialog
    /// </summary>
    /// <param name="heading">Headinkg of the Alert Dialog </param>
    /// <param name="msg"> Massage to be shown on Alert Dialog </param>
    /// <param name="leftBtnText"> LeftSideButton Title if passed empty LB button will not be shown </param>
    /// <param name="rightBtnText"> Right side button title if passed empty RB button will not be shown </param>
    /// <param name="middleBtnText"> middele button Title if passed empty middle button will not be shown</param>
    /// <param name="cBack"> contains the Button and functions CallBack  </param>
    /// <param name="dialogName">Dialog object Name  </param>
    public void Show(string heading = "", string msg = "", string leftBtnText = "", string rightBtnText = "",
                     string middleBtnText = "", CallBack cBack = null, string dialogName = "")
    {
        headingText.text = heading;
        msgText.text = msg;
        callBackItems = cBack;

        // An empty text hides the button. A null text throws here, so callers pass string.Empty
        // instead.
        if (leftBtnText.Equals(string.Empty))
        {
            leftButton.gameObject.SetActive(false);
        }
        else
        {
            leftButton.SetText(leftBtnText);
        }

        if (rightBtnText.Equals(string.Empty))
        {
            rightButton.gameObject.SetActive(false);
        }
        else
        {
            rightButton.SetText(rightBtnText);
        }


        if (middleBtnText.Equals(string.Empty))
        {
            middleutton.gameObject.SetActive(false);
        }
        else
        {
            middleutton.SetText(middleBtnText);
        }

         
    }
}

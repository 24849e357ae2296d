/*
 * Creates an alert dialog from the AlertDialogUIRoot prefab in Resources and fills it through
 * AlertDialogHandler.Show. The shorter overloads pass empty text for the buttons they leave out,
 * which hides those buttons.
 */
using UnityEngine;

public class DialogManager
{
    static public void Show(string heading, string msg, string leftBtnText, string rightBtnText, 
        string middleBtnText, CallBack cBack, string dialogName)
    {
        GameObject aleertDialogPrefab = Object.Instantiate(Resources.Load("Prefabs/AlertDialogUIRoot")) as GameObject;

        if (!string.IsNullOrEmpty(dialogName))
        {
            aleertDialogPrefab.name = dialogName;
        }
        
        AlertDialogHandler aleertDialog = aleertDialogPrefab.GetComponent<AlertDialogHandler>();
        // The object is already named at this point, so the handler receives an empty name.
        aleertDialog.Show(heading, msg, leftBtnText, rightBtnText, middleBtnText, cBack, string.Empty);         
    }

    static public void Show(string heading, string msg, string middleBtnText, CallBack cBack = null, string dialogName = "")
    {
        Show(heading, msg, string.Empty, string.Empty,middleBtnText,cBack,dialogName);
    }
	
    static public void Show(string heading, string msg, string leftBtnText, string rightBtnText, CallBack cBack = null, string dialogName = "")
    {
		Show(heading, msg, leftBtnText, rightBtnText,string.Empty,cBack,dialogName);
    }

    static public void Show(string heading, string msg, string dialogName = "")
    { 
        // A single Ok button with no callback simply closes the dialog.
        Show(heading, msg, string.Empty, string.Empty," Ok ", null,dialogName);
    }
}

/// <summary>
/// CallBack keys for the "Continue?" dialog, read as AlertDialogHandler's index keys: the right
/// button (" Yes ") uses Cancel and Play, the left (" No ") uses OK and Quit.
/// </summary>
public static class ButtonType
{
	public const int Cancel = AlertDialogHandler.RIGHT_OBJ_INDEX;
	public const int Play = AlertDialogHandler.RIGHT_FUNC_INDEX;
	public const int OK = AlertDialogHandler.LEFT_OBJ_INDEX;
	public const int Quit = AlertDialogHandler.LEFT_FNC_INDEX;
}

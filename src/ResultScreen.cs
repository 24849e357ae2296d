using UnityEngine;

/// <summary>
/// Result view: the round's score and the best score, which it raises and saves.
/// </summary>
public class ResultScreen : BaseScreen
{
	[SerializeField]
	private tk2dTextMesh scoreText;

	[SerializeField]
	private tk2dTextMesh bestScoreText;

	public override void onInitialize ()
	{
		GameState currentState = GameState.Instance;
		currentState.IsHighestScore = currentState.CurrentScore > currentState.HighestScore;
		currentState.HighestScore = currentState.CurrentScore;
		scoreText.text = currentState.CurrentScore.ToString ();
		bestScoreText.text = currentState.HighestScore.ToString ();
	}

	public override void onDestroy ()
	{
	}

	public override void onUpdate ()
	{
	}

	private void MainMenuBtnListner ()
	{
		Utils.LoadSceneForcefully (Constants.SceneName.MainMenuScene.ToString ());
	}
}

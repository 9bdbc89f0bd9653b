using UnityEngine;
using System.Collections;

/// <summary>
/// Holds the game level's state and score. A change asked for with ChangeState is applied after the
/// frame's Updates, so every script sees state differ from prevState on exactly one frame.
/// </summary>
public class LevelManager : MonoBehaviour
{
	public static GameState state;
	public static GameState prevState;
	public static int score;
	public static int highscore;

	private static GameState nextState;

	void Awake ()
	{
		state = prevState = nextState = GameState.MainMenu;
		highscore = PlayerPrefs.GetInt("highscore");
	}

	void LateUpdate ()
	{
		prevState = state;
		state = nextState;
		if (state == GameState.Dead && prevState != GameState.Dead)
		{
			OnDead();
		}
	}

	public static void ChangeState(GameState newState)
	{
		nextState = newState;
	}

	/// <summary>
	/// Keeps a new best and pays one coin of the medal that GameEnd shows for the score.
	/// </summary>
	void OnDead ()
	{
		if (score > highscore)
		{
			highscore = score;
			PlayerPrefs.SetInt("highscore", highscore);
		}
		PlayerData playerData = DataManager.Instance.LoadPlayerData();
		if (score >= 70)
		{
			playerData.Gold++;
		}
		else if (score >= 40)
		{
			playerData.Silver++;
		}
		else if (score >= 20)
		{
			playerData.Bronze++;
		}
		DataManager.Instance.SavePlayerData(playerData);
	}

	void PlayButton_OnClickUp ()
	{
		ChangeState(GameState.WaitToPlay);
	}

	void TapToPlay_OnClickUp ()
	{
		ChangeState(GameState.Play);
	}

	void RetryButton_OnClickUp ()
	{
		StartCoroutine(EndRun(GameState.WaitToPlay));
	}

	void MenuButton_OnClickUp ()
	{
		StartCoroutine(EndRun(GameState.MainMenu));
	}

	/// <summary>
	/// GameEnd first, so the panel hides, then the next state once it has.
	/// </summary>
	IEnumerator EndRun(GameState next)
	{
		ChangeState(GameState.GameEnd);
		yield return new WaitForSeconds(0.3f);
		ChangeState(next);
	}
}

/*
 * Shows the running score. In WaitToPlay it holds LevelManager.score at zero every frame, and in
 * Play it writes the score each frame. On a state change it blanks the text for MainMenu and Dead
 * and shows 0 for WaitToPlay and Play.
 */
using UnityEngine;

public class ScoreText : MonoBehaviour 
{
	private PlayerController player;
	private TextMesh textScore;

	// Use this for initialization
	void Start () 
	{
		textScore = gameObject.GetComponent<TextMesh>();
		player = GameObject.Find("Player").GetComponent<PlayerController>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (LevelManager.state != LevelManager.prevState)
		{
			OnStateChanged(LevelManager.state);
		}

		switch (LevelManager.state)
		{
		case GameState.MainMenu:
			break;

		case GameState.WaitToPlay:
			// Reset on every frame of WaitToPlay, not only on entry.
			LevelManager.score = 0;
			break;

		case GameState.Play:
			textScore.text = LevelManager.score.ToString();
			break;
	
		case GameState.Dead:
			break;

		case GameState.GameEnd:
			break;

		default:
			break;
		}
	}

	void OnStateChanged(GameState state)
	{
		switch(state)
		{
		case GameState.MainMenu:
			textScore.text = string.Empty;
			break;

		case GameState.WaitToPlay:
			textScore.text = "0";
			break;

		case GameState.Play:
			textScore.text = "0";
			break;

		case GameState.Dead:
			textScore.text = string.Empty;
			break;

		case GameState.GameEnd:
			break;

		default:
			break;
		}
	}
}

/*
 * Places the menu at (0,0) when the state becomes MainMenu and at (0,-10) on WaitToPlay or Play.
 * Dead and GameEnd leave it where it is.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (LevelManager.state != LevelManager.prevState)
		{
			OnStateChanged(LevelManager.state);
		}
	}

	void OnStateChanged(GameState state)
	{
		switch (state) {
		case GameState.MainMenu:
			gameObject.transform.position = new Vector2(0,0);
			break;
		case GameState.WaitToPlay:
			gameObject.transform.position = new Vector2(0,-10);
			break;
		case GameState.Play:
			gameObject.transform.position = new Vector2(0,-10);
			break;
		case GameState.Dead:
			break;
		case GameState.GameEnd:
			break;
		default:
			break;
		}
	}
}

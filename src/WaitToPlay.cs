/*
 * Moves the tap-to-play panel as the state changes. It sits at (-5,0) at start and in MainMenu and
 * moves to (0,0) in WaitToPlay. When Play begins it returns to (-5,0) after 1.2 seconds.
 */
using UnityEngine;
using System.Collections;

public class WaitToPlay : MonoBehaviour {

	private SpriteRenderer[] spr;
	private UIButton tapButton;
	// Use this for initialization
	void Awake () 
	{
		spr = GetComponentsInChildren<SpriteRenderer>();
		tapButton = GameObject.Find("TapToPlay") .GetComponent<UIButton>();
	}
	void Start () 
	{
		gameObject.transform.position = new Vector2(-5,0);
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
			gameObject.transform.position = new Vector2(-5,0);
			break;
		case GameState.WaitToPlay:
			gameObject.transform.position = new Vector2(0,0);
			break;
		case GameState.Play:
			StartCoroutine(Hide());
			break;
		case GameState.Dead:
			break;
		case GameState.GameEnd:
			break;
		default:
			break;
		}
	}

	IEnumerator Hide()
	{
		// The delay keeps the panel in place for 1.2 seconds after Play begins.
		yield return new WaitForSeconds(1.2f);
		gameObject.transform.position = new Vector2(-5,0);
	}
}

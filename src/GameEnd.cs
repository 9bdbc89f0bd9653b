/*
 * Drives the end-of-round panel from LevelManager's static state, reacting in any frame where
 * state differs from prevState. On Dead it writes the score at once and the high score three
 * seconds later, picks a medal by score, and after two seconds eases the panel up to y 0.
 * WaitToPlay resets the texts, while MainMenu and Play put the panel at (0,-7); GameEnd returns it
 * there after 0.3 seconds.
 */
using UnityEngine;
using System.Collections;

public class GameEnd : MonoBehaviour {

	/// <summary>
	/// Index 0 is used for a score of 70 or more, 1 for 40 or more, 2 for 20 or more.
	/// </summary>
	public Sprite[] medallist;

	private TextMesh CurrentScore;
	private TextMesh HighScore;
	private SpriteRenderer medal;
	private int highscore;
	private LevelManager levelManager;
	// Use this for initialization
	void Start () 
	{
		levelManager = GameObject.Find("LevelManager").GetComponent<LevelManager>();
		CurrentScore = GameObject.Find("CurrentScore").GetComponent<TextMesh>();
		HighScore	 = GameObject.Find("HighScore").GetComponent<TextMesh>(); 
		medal = GameObject.Find("Medal").GetComponent<SpriteRenderer>();
		gameObject.transform.position = new Vector2(0,-7);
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
			break;
			
		case GameState.Play:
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
		switch (state) 
		{
		case GameState.MainMenu:
			gameObject.transform.position = new Vector2(0,-7);
			break;
			
		case GameState.WaitToPlay:
			CurrentScore.text = "0";
			HighScore.text = LevelManager.highscore.ToString();
			break;
			
		case GameState.Play:
			gameObject.transform.position = new Vector2(0,-7);
			break;
			
		case GameState.Dead:
			StartCoroutine(UpdateScore());
			StartCoroutine(Show());
			// The thresholds are tested from highest down. A score of 45 fails 70 and passes 40,
			// giving medallist[1]; a score of 19 clears the medal sprite.
			if(LevelManager.score >= 70)
			{
				medal.sprite = medallist[0];
			}else if(LevelManager.score >= 40)
			{
				medal.sprite = medallist[1];
			}else if (LevelManager.score >= 20)
			{
				medal.sprite = medallist[2];
			}else
			{
				medal.sprite = null;
			}
			break;
			
		case GameState.GameEnd:
			StartCoroutine(Hide());
			break;
			
		default:
			break;
		}
	}

	IEnumerator UpdateScore()
	{
		CurrentScore.text = LevelManager.score.ToString();
		// The current score shows alone for three seconds before the high score text is refreshed.
		yield return new WaitForSeconds(3f);
		HighScore.text = LevelManager.highscore.ToString();

	}

	IEnumerator Show()
	{
		
		yield return new WaitForSeconds(2f);
	
		Hashtable ht = new Hashtable();
		ht.Add("y",0);
		ht.Add("time",1);
		ht.Add("easetype","easeOutExpo");
		// Only y is given, so iTween moves the panel to y 0 over one second with an easeOutExpo
		// curve and leaves x as it is.
		iTween.MoveTo(gameObject,ht);
	}
	
	IEnumerator Hide()
	{
		yield return new WaitForSeconds(0.3f);
		gameObject.transform.position = new Vector2(0,-7);
		
	}
}

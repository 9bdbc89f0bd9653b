/*
 * Activates the Google Play Games platform at start; on click it shows the leaderboard, signing
 * the user in first when needed.
 */
using UnityEngine;
using GooglePlayGames;

public class ShowLeaderBoardButton : MonoBehaviour
{
	// Use this for initialization
	private void Start ()
	{
		PlayGamesPlatform.Activate ();
	}
	
	// Update is called once per frame
	private void Update ()
	{
	}
	
	private void OnClickUp ()
	{
		print ("leader board");
		if (Social.localUser.authenticated) {
			((PlayGamesPlatform)Social.Active).ShowLeaderboardUI ("YOUR_LEADERBOARD_ID");
		} else {
			// Only a successful sign-in opens the leaderboard and stores the ever_loggedin flag in
			// PlayerPrefs.
			Social.localUser.Authenticate (delegate(bool success) {
				if (success) {
					((PlayGamesPlatform)Social.Active).ShowLeaderboardUI ("YOUR_LEADERBOARD_ID");
					PlayerPrefs.SetInt ("ever_loggedin", 1);
				}
	
			});
		}
		
	}

}

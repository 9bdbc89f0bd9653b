using UnityEngine;
using System.Collections;

/// <summary>
/// Fades out using the BlackFlash animator and then loads target, from the back key or a click.
/// </summary>
public class GoToScene : MonoBehaviour {

	public string target;
	private Animator faderController;

	// Use this for initialization
	void Awake () {
		faderController = GameObject.Find("BlackFlash").GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			StartCoroutine( GoToMain() );
		}
	}

	void OnClickUp()
	{
		StartCoroutine( GoToMain() );
	}

	/// <summary>
	/// The fade trigger is set before the wait so the screen goes dark before the scene loads.
	/// </summary>
	IEnumerator GoToMain()
	{
		//fade out
		faderController.SetTrigger("FadeOut");
		//wait
		yield return new WaitForSeconds(0.5f);
		//go to game
		Application.LoadLevel(target);
	}
}

using UnityEngine;
using System.Collections;

/// <summary>
/// Leaves the credits with a fade, either from the back key or the back button.
/// </summary>
public class CreditScene : MonoBehaviour {

	private Animator faderController;

	public string retryTarget;

	// Use this for initialization
	void Awake () {
		faderController = GameObject.Find("BlackFade").GetComponent<Animator>();
	}

	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			StartCoroutine( GoToMain() );
		}
	}

	void BackButton_OnClickUp()
	{
		StartCoroutine( GoToMain() );
	}

	IEnumerator GoToMain()
	{
		//fade out
		faderController.SetTrigger("FadeOut");
		//wait
		yield return new WaitForSeconds(0.5f);
		//go to game
		Application.LoadLevel(retryTarget);
	}
}

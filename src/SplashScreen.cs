using UnityEngine;
using System.Collections;

/// <summary>
/// Shows the splash for time seconds, then fades out and loads target.
/// </summary>
public class SplashScreen : MonoBehaviour {

	private Animator faderController;
	public float time = 3f;
	public string target = string.Empty;
	
	// Use this for initialization
	void Awake () 
	{
		faderController = GameObject.Find("BlackFade").GetComponent<Animator>();
	}
	
	void Start () 
	{
		StartCoroutine( GoToMain() );
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	/// <summary>
	/// Total time on screen is time plus 0.5 seconds, so 3.5 seconds with the default.
	/// </summary>
	IEnumerator GoToMain()
	{
		//wait
		yield return new WaitForSeconds(time);
		//fade out
		faderController.SetTrigger("FadeOut");
		//wait
		yield return new WaitForSeconds(0.5f);
		//go to game
		Application.LoadLevel(target);
	
	}
}

/*
 * Returns to the scene named by target after a fade. A tk2d click or the Escape key starts a
 * coroutine that fires FadeOut on the BlackFlash animator, waits half a second, then loads the
 * level.
 */
using UnityEngine;
using System.Collections;

public class BackButton : MonoBehaviour 
{

	private Market market;

	public tk2dUIItem uiItem;
	public string target;
	private Animator faderController;

	void OnEnable()
	{
		// Paired with the removal in OnDisable, so a disabled button holds no handler.
		uiItem.OnClick += OnBackClick;
	}
	
	void OnDisable()
	{
		uiItem.OnClick -= OnBackClick;
	}

	void Awake()
	{
		market = GameObject.Find("Shop").GetComponent<Market>();		
		faderController = GameObject.Find("BlackFlash").GetComponent<Animator>();
		
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			StartCoroutine(goToGame());
		}
	}

	void OnBackClick()
	{
		StartCoroutine(goToGame());
	}

	IEnumerator goToGame()
	{
		//fade out
		faderController.SetTrigger("FadeOut");
		//wait
		yield return new WaitForSeconds(0.5f);
		//go to game
		Application.LoadLevel(target);
	}
}

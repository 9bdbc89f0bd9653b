/*
 * Plays the FlashFadeIn or FlashFadeOut clip on this object's animation component.
 */
using UnityEngine;

public class FadeTransition: MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	public void FadeIn()
	{
		animation.Play("FlashFadeIn");
	}

	public void FadeOut()
	{
		animation.Play("FlashFadeOut");
	}

}

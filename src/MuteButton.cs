/*
 * Toggles the mute flag of a set of audio sources on click and shows the sprite that matches the
 * state. The sprite always follows the first source only.
 */
using UnityEngine;

public class MuteButton : MonoBehaviour {

	public Sprite muteSprite;
	public Sprite unmuteSprite;
	public AudioSource[] audioTarget;

	private SpriteRenderer sprite;
	void Awake()
	{
	}
	// Use this for initialization
	void Start () {
		sprite = GetComponent<SpriteRenderer>();
		if(audioTarget[0].mute){
			sprite.sprite = unmuteSprite;
		}else{
			sprite.sprite = muteSprite;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Refreshed every frame so mute changes made elsewhere also show.
		if(audioTarget[0].mute){
			sprite.sprite = unmuteSprite;
		}else{
			sprite.sprite = muteSprite;
		}
	}

	void Mute()
	{
		for (var i=0;i<audioTarget.Length;i++){
			// Each source is inverted on its own, so sources that start in mixed states stay
			// mixed.
			audioTarget[i].mute=!audioTarget[i].mute;
		}

		if(audioTarget[0].mute){
			sprite.sprite = unmuteSprite;
		}else{
			sprite.sprite = muteSprite;
		}
	}

	void OnClickUp()
	{
		Mute();
	}
}

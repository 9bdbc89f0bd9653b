/*
 * Keeps the character bouncing on its own: in each physics step, dropping below the height it
 * started at sets an upward velocity of (0, jumpvelocity) on its rigidbody and fires the Jump
 * animation trigger. Equip copies a costume's five sprites onto the body-part renderers.
 */
using UnityEngine;

public class PlayerAutoControl : MonoBehaviour {

	public bool jump;


	private Vector3 initialPosition;

	public float jumpvelocity = 5.0f;
	
	private Vector2 velocity;
	
	private Animator animator;
	
	public SpriteRenderer head;
	public SpriteRenderer eye;
	public SpriteRenderer mouth;
	public SpriteRenderer back;
	public SpriteRenderer shirt;
	
	public Costume costume;

	void Awake () {
		animator = GetComponent <Animator>();
	}

	// Use this for initialization
	void Start () {
		initialPosition = gameObject.transform.position;
		velocity = new Vector2(0,jumpvelocity);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void FixedUpdate() {
		if(gameObject.transform.position.y < initialPosition.y)
		{
			jump = true;
		}
		
		if(jump) {			
			Jump();
		}
		// Cleared every step, so a jump set through the public flag fires at most once.
		jump = false;
		
		animator.SetFloat("velocityV",rigidbody2D.velocity.y);
		animator.SetBool("Alive",true);
	}
	
	void Jump() {
		rigidbody2D.velocity = velocity;
		animator.SetTrigger("Jump");
	}
	
	public void Equip (Costume costume)
	{
		this.costume = costume;
		head.sprite = costume.Head;
		eye.sprite = costume.Eye;
		mouth.sprite = costume.Mouth;
		back.sprite = costume.Back;
		shirt.sprite = costume.Shirt;
	}
}

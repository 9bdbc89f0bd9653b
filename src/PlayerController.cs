/*
 * Controls the player during a round. Awake loads the item lists and Start dresses the five sprite
 * slots from the equipped items. Update reads LevelManager's state: in menus it jumps whenever the
 * player falls below its start height, and in Play a new touch requests a jump. FixedUpdate
 * carries out the jump, and the trigger callbacks end the round on an obstacle or add a point on a
 * score trigger.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {

	public bool alive = true;
    private Vector3 position;
    public float jumpvelocity = 5f;
    public bool invincible = false;
	//sounds
	private AudioSource crashSound;
	private AudioSource deathSound;
	private Animator flash;

	private Vector2 velocity;
	private Animator animator;
	private PolygonCollider2D coll;
	private AudioSource jumpSound;

	public bool jump = false;

	public SpriteRenderer head,eye, mouth, back, shirt;
	/// <summary>
	/// Expected in the order head, eye, mouth, back, shirt, matching the indexes read in Start.
	/// </summary>
	public ItemList[] itemLists;


    void Awake () {
        animator = GetComponent<Animator>();
        coll = GetComponent<PolygonCollider2D>();
		jumpSound = GetComponent<AudioSource>();
		crashSound = GameObject.Find("SfxCrash").GetComponent<AudioSource>();
		deathSound = GameObject.Find("SfxDeath").GetComponent<AudioSource>();
		flash = GameObject.Find("WhiteFlash").GetComponent<Animator>();
        // Runs in Awake so the lists are filled before Start reads the equipped indexes.
        LoadCostume();
    }

    void Start () {
        position = gameObject.transform.position;
        // The jump velocity is captured once here, so later edits to jumpvelocity do not change
        // it. With the default of 5 the velocity is (0,5).
        velocity = new Vector2(0, jumpvelocity);

		int head_num = Market.GetEquippedIndex(itemLists[0]);
		int eye_num = Market.GetEquippedIndex(itemLists[1]);
		int mouth_num = Market.GetEquippedIndex(itemLists[2]);
		int back_num = Market.GetEquippedIndex(itemLists[3]);
		int shirt_num = Market.GetEquippedIndex(itemLists[4]);
        
        Costume costume = new Costume();
        costume.SetItem(itemLists[0].items[head_num]);
		costume.SetItem(itemLists[1].items[eye_num]);
		costume.SetItem(itemLists[2].items[mouth_num]);
		costume.SetItem(itemLists[3].items[back_num]);
		costume.SetItem(itemLists[4].items[shirt_num]);
        EquipCostume(costume);
    }
	
	void Update () {
        if (LevelManager.state != LevelManager.prevState) {
            OnStateChanged(LevelManager.state);
        }
		switch (LevelManager.state)
		{

		case GameState.MainMenu:
                gameObject.transform.localRotation = Quaternion.identity;
                // Jumps each time the player drops below its start height, so it keeps bobbing
                // while no one plays.
                if (gameObject.transform.position.y < position.y)
                {
                jump = true;
                }
                //for animation
                animator.SetFloat("velocityV", rigidbody2D.velocity.y);
                animator.SetBool("Alive", alive);
			break;

		case GameState.WaitToPlay:
				if (gameObject.transform.position.y < position.y)
				{
					jump = true;
				}
				//for animation
				animator.SetFloat("velocityV", rigidbody2D.velocity.y);
				animator.SetBool("Alive", alive);
			break;

		case GameState.Play:
			// Only the Began phase counts, so holding a finger down gives one jump.
			if (Input.touchCount > 0 && alive)
			{
					Touch touch = Input.GetTouch(0);
					if(touch.phase == TouchPhase.Began) jump = true;
					
			}
				//for animation
				animator.SetFloat("velocityV", rigidbody2D.velocity.y);
				animator.SetBool("Alive", alive);
			break;
            
		case GameState.Dead:
            alive = false;
			break;
            
		case GameState.GameEnd:
			break;
		default:
			break;
		}
	}

	void FixedUpdate()
	{
		if (jump)
		{
			Jump();
		}
		// The flag is cleared after every physics step, so a request made in Update is used at
		// most once.
		jump = false;
	}

    void OnTriggerEnter2D(Collider2D coll)
    {
		// Only counts in Play and when not invincible; death sets alive false and moves the game
		// to Dead.
		if (coll.CompareTag("Obstacle") && LevelManager.state == GameState.Play && !invincible)
		{
			crashSound.Play();
			deathSound.Play();
			print("dead");
			flash.SetTrigger("Flash");
			animator.SetTrigger("Dead");
			alive = false;
			LevelManager.ChangeState(GameState.Dead);
        }
		// Checked separately from the obstacle test, so a score trigger still counts if both tags
		// are hit in one frame.
		if (coll.CompareTag("Score") && LevelManager.state == GameState.Play)
			LevelManager.score++;
    }

    void Jump()
    {
        // Replaces the whole velocity rather than adding to it, so any fall speed and any
        // horizontal speed are dropped.
        rigidbody2D.velocity = velocity;
		animator.SetTrigger("Jump");
		if(LevelManager.state == GameState.Play){
			jumpSound.Play ();
		}
    }

    void LoadCostume()
    {
        DataManager.Instance.LoadItemList(ref itemLists);
    }

    void EquipCostume(Costume costume)
    {
        head.sprite = costume.Head;
        eye.sprite = costume.Eye;
        mouth.sprite = costume.Mouth;
        back.sprite = costume.Back;
        shirt.sprite = costume.Shirt;
    }

	void OnStateChanged(GameState state)
	{
		switch(state)
		{
		case GameState.MainMenu:
			gameObject.transform.position = position;
                alive = true;
			break;
                
        case GameState.WaitToPlay:
                gameObject.transform.localRotation = Quaternion.identity;
                gameObject.transform.position = position;
                alive = true;
                animator.SetTrigger("Play");
                print("play Trigger");
          break;
                
		case GameState.Play:
                // Entering Play gives one immediate jump.
                Jump();
			break;
                
		case GameState.Dead:
			// Stops the body at the moment of death.
			rigidbody2D.velocity = new Vector2(0,0);
			break;
                
		case GameState.GameEnd:
			break;

		default:
			break;
		}
	}
}

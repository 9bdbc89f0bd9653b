using UnityEngine;

public class Scroller : MonoBehaviour {

	private Vector2 startPoint;
	private Vector3 currentStart;

	public float speed = 1f;

	private float startTime;
	private float alpha;

	private float totalDistance;
	
	public Transform spawnPoint, endPoint;
	

	void Awake () {
	}

	// Use this for initialization
	void Start () {
		startPoint = gameObject.transform.position;
		currentStart = startPoint;
		this.totalDistance = Mathf.Abs(endPoint.position.x - this.currentStart.x);
		this.alpha = 0f;
		this.startTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {

		// Check whether state has changed
		if( LevelManager.state != LevelManager.prevState ) {
			// State has changed, call a special function
			OnStateChanged(LevelManager.state);
		}
	
		// Scenery scrolls and wraps in menu, wait and play phases, and stays frozen in Dead and
		// GameEnd.
		switch(LevelManager.state) {
		// MAIN MENU phase
		case GameState.MainMenu:
			UpdatePosition();

			// there's a limit to how far off the screen it goes
			if(this.alpha >= 1f) {
				Spawn();
			}
			break;
			
		// WAIT TO PLAY phase
		case GameState.WaitToPlay:
			UpdatePosition();
		
			if(this.alpha >= 1f) {
				Spawn();
			}
			break;
		
		case GameState.Play:
			UpdatePosition();
		
			if(this.alpha >= 1f) {
				Spawn();
			}
			break;
		
		case GameState.Dead:
			break;
			
		case GameState.GameEnd:
			break;
		}
	}

	/// <summary>
	/// Keeps height and restarts the timer, so the next trip begins at alpha 0 from spawnPoint.
	/// </summary>
	void Spawn() {
		gameObject.transform.position = new Vector3(spawnPoint.position.x,
			                                        gameObject.transform.position.y,
			                                        0.0f);
		this.currentStart = gameObject.transform.position;
		
		this.totalDistance = Mathf.Abs(this.endPoint.position.x - this.currentStart.x);
		this.alpha = 0f;
		this.startTime = Time.time;
		
	}

	/// <summary>
	/// Moves speed units per second from currentStart; e.g. 20 units apart at speed 2 reaches
	/// endPoint after 10 s.
	/// </summary>
	void UpdatePosition() {
		// calculate speed needed
		float currentMovement = (Time.time - this.startTime) * this.speed;
		// Alpha passes 1 once the trip time is over; Lerp clamps it, so x lands on endPoint
		// and the checks in Update trigger Spawn.
		this.alpha = currentMovement / this.totalDistance;
	
		gameObject.transform.position = new Vector3(Mathf.Lerp(this.currentStart.x, 
			                                                   this.endPoint.position.x, 
			                                                   this.alpha),
			                                        gameObject.transform.position.y,
			                                        gameObject.transform.position.z);
	}
	
	private void OnStateChanged(GameState state)
	{
		switch (state)
		{
			case GameState.MainMenu:
			gameObject.transform.position = startPoint;		
				
				this.currentStart = gameObject.transform.position;
				
				this.totalDistance = Mathf.Abs(this.endPoint.position.x - this.currentStart.x);
				this.alpha = 0f;
				this.startTime = Time.time;
				break;
		
			case GameState.WaitToPlay:
				// Only a restart after GameEnd snaps back; otherwise scrolling carries on.
				if(LevelManager.prevState == GameState.GameEnd) {
					gameObject.transform.position = startPoint;		
				
					this.currentStart = gameObject.transform.position;
					
					this.totalDistance = Mathf.Abs(this.endPoint.position.x - this.currentStart.x);
					this.alpha = 0f;
					this.startTime = Time.time;
				}
				break;
				
			case GameState.Play:
				break;
			
			case GameState.Dead:
				break;
				
			case GameState.GameEnd:
				break;
		}
	}
}

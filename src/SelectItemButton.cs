using UnityEngine;

public class SelectItemButton : MonoBehaviour {
	
	public tk2dUIItem uiItem;
	private Market market;
	public int index = -1;
	
	/// <summary>
	/// Paired with OnDisable so a re-enabled button never handles a click twice.
	/// </summary>
	void OnEnable() {
		uiItem.OnClick += OnItemClick;
	}
	
	void OnDisable() {
		uiItem.OnClick -= OnItemClick;
	}
	
	void Awake() {
		market = GameObject.Find ("Shop").GetComponent<Market>();
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnItemClick ()
	{
		market.SelectItem(index);
	}
}

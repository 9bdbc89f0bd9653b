using UnityEngine;

/// <summary>
/// Copies the player's gold, silver and bronze totals into the labels every frame, so purchases
/// show without a manual refresh.
/// </summary>
public class MoneyView : MonoBehaviour 
{
	private Market market;
	public TextMesh goldText;
	public TextMesh silverText;
	public TextMesh bronzeText;

	// Use this for initialization
	void Awake () 
	{
		market = GameObject.Find("Shop").GetComponent<Market>();
	}
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () {
		goldText.text = market.playerData.Gold.ToString();
		silverText.text = market.playerData.Silver.ToString();
		bronzeText.text = market.playerData.Bronze.ToString();
	}
}

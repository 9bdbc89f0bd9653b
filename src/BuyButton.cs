using UnityEngine;

/// <summary>
/// Forwards clicks to Market.Buy; the market decides what is bought and whether it is affordable.
/// </summary>
public class BuyButton : MonoBehaviour {

	private Market market;
	public tk2dUIItem uiItem;

	void OnEnable()
	{
		uiItem.OnClick += OnBuyClick;
	}
	void OnDisable()
	{
		uiItem.OnClick -= OnBuyClick;
	}

	void Awake()
	{
		market = GameObject.Find("Shop").GetComponent<Market>();
	}
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnBuyClick()
	{
		BuyItem();
	}

	void BuyItem()
	{
		market.Buy();
	}
}

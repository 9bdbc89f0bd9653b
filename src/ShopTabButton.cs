/*
 * Shop tab that asks the Market to switch to its itemType when clicked. When tabEnable is false
 * the tab is tinted gray and clicks are ignored.
 */
using UnityEngine;

public class ShopTabButton : MonoBehaviour {

	public tk2dUIItem uiItem;
	private Market market;

	public tk2dSlicedSprite sprite;
	public ItemType itemType = ItemType.Eye;
	public bool tabEnable = true;
	// Use this for initialization

	void OnEnable()
	{
		uiItem.OnClick += OnShopTabClick;
	}
	
	void OnDisable()
	{
		uiItem.OnClick -= OnShopTabClick;
	}

	void Awake () 
	{
		market = GameObject.Find("Shop").GetComponent<Market>();
	}
	void Start () 
	{
		if(tabEnable){
			EnableTab();
		}else{
			DisableTab();
		}
	}
	
	void OnShopTabClick()
	{
		if(tabEnable)
		{
			ChangeTab();
		}
	}

	void ChangeTab()
	{
		market.ChangeTab ( itemType );
	}

	/// <summary>
	/// These change only the tint; clicks are still gated by tabEnable.
	/// </summary>
	public void EnableTab()
	{
		sprite.color = Color.white;
	}

	public void DisableTab()
	{
		sprite.color = Color.gray;
	}
}

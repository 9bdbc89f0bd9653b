/*
 * Fills one shop slot from an Item. SetItemView stores the item, writes its price and currency
 * sprite, swaps the icon to the sprite sharing the item icon's name, offsets it by item type, then
 * shows either the price or the status text. SelectItem and DeselectItem swap the frame sprite and
 * tint, and the static helpers map enums to asset names and offsets.
 */
using UnityEngine;

public class ItemViewAdapter : MonoBehaviour 
{
	public tk2dSprite itemIcon;
	public tk2dTextMesh itemPriceAmount;
	public tk2dSprite itemCurrencyIcon;
	public tk2dTextMesh itemStatus;
	public tk2dSlicedSprite background;
	public Item item;
	// Use this for initialization
	void Awake () 
	{
	
	}

	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void SetItemView(Item item)
	{
		this.item = item;
		setPrice(item.currency, item.price);
		if(item.icon != null)
		{
			// Relies on the tk2d collection holding a sprite with the same name as the item's
			// icon.
			itemIcon.SetSprite(itemIcon.GetSpriteIdByName(item.icon.name));
			itemIcon.transform.localPosition = GetAssetOffset( item.Type );
		}

		UpdateStatus(this.item);
	}

	//================
	public void setPrice(Currency currency, int price)
	{
		itemPriceAmount.text = price.ToString();
		// The name is built by concatenation: Gold gives market_0007_gold, and a currency with no
		// case adds nothing after market_000.
		itemCurrencyIcon.SetSprite(itemCurrencyIcon.GetSpriteIdByName("market_000" + GetCurrencyAssetName(currency)));
	}

	public void UpdateStatus(Item item)
	{
		// Any purchased item hides the price group and shows the status text, whether equipped or
		// not; only unpurchased items show the price.
		if(item.purchased==true && item.equipped==false){
			// Hides the price text's parent object, not only the text itself.
			itemPriceAmount.transform.parent.gameObject.SetActive(false);
			itemStatus.gameObject.SetActive(true);
			itemStatus.text = string.Empty;//text unequipped
		}else if(item.purchased==true && item.equipped==true){
			itemPriceAmount.transform.parent.gameObject.SetActive(false);
			itemStatus.gameObject.SetActive(true);
			itemStatus.text = string.Empty;//equipped
		}else{
			itemStatus.gameObject.SetActive(false);
			itemPriceAmount.transform.parent.gameObject.SetActive(true);
		}
	}

	public void SelectItem()
	{
		background.SetSprite("littleframe white");
		background.color = Color.gray;
	}

	public void DeselectItem()
	{
		background.SetSprite("littleframe");
		background.color = Color.white;
	}


	//================
	public static string GetCurrencyAssetName(Currency currency)
	{
		var assetName = string.Empty;

		switch(currency)
		{
		case Currency.Bronze:
			assetName = "5_bronze";
			break;
		case Currency.Silver:
			assetName = "6_silver";
			break;
		case Currency.Gold:
			assetName = "7_gold";
			break;
		default:break;
		}

		return assetName;
	}

	public static Vector2 GetAssetOffset(ItemType itemType)
	{

		Vector2 offset;

		// Item types other than Eye, Shirt and Mouth keep this zero vector, so their icon sits at
		// the local origin.
		offset = new Vector2();
		switch(itemType)
		{
		case ItemType.Eye:
			offset.Set(0.33f, -0.53f);
			break;
		case ItemType.Shirt:
			offset.Set(0.34f, -0.23f);
			break;
		case ItemType.Mouth:
			offset.Set(0.315f, -0.5f);
			break;
		}
		return offset;
	}
}

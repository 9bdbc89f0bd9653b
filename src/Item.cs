using UnityEngine;

/// <summary>
/// One costume part in the shop: its type, icon and price, and whether the player bought and wears it.
/// </summary>
[System.Serializable]
public class Item
{
	public ItemType Type;
	public Sprite icon;
	public Currency currency;
	public int price;
	public bool purchased;
	public bool equipped;
}

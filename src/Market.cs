using UnityEngine;

/// <summary>
/// The shop: shows one item type's list in the slots, dresses the preview player in the selected
/// item and sells items for the coins the player holds.
/// </summary>
public class Market : MonoBehaviour
{
	public PlayerData playerData;
	public ItemList[] itemLists;
	public ItemViewAdapter[] itemViews;
	public PlayerAutoControl player;

	private ItemType currentType;
	private int selectedIndex;

	void Awake ()
	{
		playerData = DataManager.Instance.LoadPlayerData();
		DataManager.Instance.LoadItemList(ref itemLists);
	}

	// Use this for initialization
	void Start ()
	{
		ChangeTab(ItemType.Head);
	}

	/// <summary>
	/// Shows the type's list in the slots, hides the slots past its end and selects its equipped item.
	/// </summary>
	public void ChangeTab(ItemType itemType)
	{
		currentType = itemType;
		ItemList list = itemLists[(int)itemType];
		for (int i = 0; i < itemViews.Length; i++)
		{
			itemViews[i].gameObject.SetActive(i < list.items.Count);
			if (i < list.items.Count)
			{
				itemViews[i].SetItemView(list.items[i]);
			}
		}
		SelectItem(GetEquippedIndex(list));
	}

	/// <summary>
	/// Frames the slot and dresses the preview player in the equipped costume with the chosen item.
	/// </summary>
	public void SelectItem(int index)
	{
		selectedIndex = index;
		for (int i = 0; i < itemViews.Length; i++)
		{
			if (i == index)
			{
				itemViews[i].SelectItem();
			}
			else
			{
				itemViews[i].DeselectItem();
			}
		}
		Costume costume = new Costume();
		foreach (ItemList list in itemLists)
		{
			costume.SetItem(list.items[GetEquippedIndex(list)]);
		}
		costume.SetItem(itemLists[(int)currentType].items[index]);
		player.Equip(costume);
	}

	/// <summary>
	/// Buys the selected item when the player holds its price in its currency, else changes nothing;
	/// a bought item is equipped, one item to a list.
	/// </summary>
	public void Buy()
	{
		ItemList list = itemLists[(int)currentType];
		Item item = list.items[selectedIndex];
		if (!item.purchased)
		{
			switch (item.currency)
			{
			case Currency.Gold:
				if (playerData.Gold < item.price) return;
				playerData.Gold -= item.price;
				break;
			case Currency.Silver:
				if (playerData.Silver < item.price) return;
				playerData.Silver -= item.price;
				break;
			case Currency.Bronze:
				if (playerData.Bronze < item.price) return;
				playerData.Bronze -= item.price;
				break;
			}
			item.purchased = true;
		}
		for (int i = 0; i < list.items.Count; i++)
		{
			list.items[i].equipped = list.items[i] == item;
			itemViews[i].UpdateStatus(list.items[i]);
		}
		DataManager.Instance.SaveItemList(itemLists);
		DataManager.Instance.SavePlayerData(playerData);
	}

	/// <summary>
	/// The equipped item's index, or 0, the list's default item, when none is equipped.
	/// </summary>
	public static int GetEquippedIndex(ItemList itemList)
	{
		for (int i = 0; i < itemList.items.Count; i++)
		{
			if (itemList.items[i].equipped)
			{
				return i;
			}
		}
		return 0;
	}
}

using UnityEngine;

/// <summary>
/// Loads the shop's catalogue from Resources/items.txt and keeps what the player has bought, wears
/// and holds in PlayerPrefs.
/// </summary>
public class DataManager
{
	private static DataManager instance;

	public static DataManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new DataManager();
			}
			return instance;
		}
	}

	/// <summary>
	/// Fills one list for each ItemType, in ItemType order. Each line of the catalogue holds an
	/// item's type, icon name, currency and price.
	/// </summary>
	public void LoadItemList(ref ItemList[] itemLists)
	{
		itemLists = new ItemList[System.Enum.GetValues(typeof(ItemType)).Length];
		for (int i = 0; i < itemLists.Length; i++)
		{
			itemLists[i] = new ItemList();
		}
		TextAsset catalogue = Resources.Load<TextAsset>("items");
		foreach (string line in catalogue.text.Split('\n'))
		{
			string[] fields = line.Trim().Split(' ');
			if (fields.Length < 4)
			{
				continue;
			}
			Item item = new Item();
			item.Type = (ItemType)System.Enum.Parse(typeof(ItemType), fields[0]);
			item.icon = Resources.Load<Sprite>(fields[1]);
			item.currency = (Currency)System.Enum.Parse(typeof(Currency), fields[2]);
			item.price = int.Parse(fields[3]);
			ItemList list = itemLists[(int)item.Type];
			int status = PlayerPrefs.GetInt(ItemKey(item.Type, list.items.Count));
			item.purchased = status > 0;
			item.equipped = status > 1;
			list.items.Add(item);
		}
	}

	public void SaveItemList(ItemList[] itemLists)
	{
		foreach (ItemList list in itemLists)
		{
			for (int i = 0; i < list.items.Count; i++)
			{
				Item item = list.items[i];
				PlayerPrefs.SetInt(ItemKey(item.Type, i), item.equipped ? 2 : item.purchased ? 1 : 0);
			}
		}
	}

	public PlayerData LoadPlayerData()
	{
		PlayerData playerData = new PlayerData();
		playerData.Gold = PlayerPrefs.GetInt("gold");
		playerData.Silver = PlayerPrefs.GetInt("silver");
		playerData.Bronze = PlayerPrefs.GetInt("bronze");
		return playerData;
	}

	public void SavePlayerData(PlayerData playerData)
	{
		PlayerPrefs.SetInt("gold", playerData.Gold);
		PlayerPrefs.SetInt("silver", playerData.Silver);
		PlayerPrefs.SetInt("bronze", playerData.Bronze);
	}

	private static string ItemKey(ItemType type, int index)
	{
		return "item_" + type + "_" + index;
	}
}

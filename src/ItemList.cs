using System.Collections.Generic;

/// <summary>
/// The shop's items of one ItemType; the first is the default part.
/// </summary>
[System.Serializable]
public class ItemList
{
	public List<Item> items = new List<Item>();
}

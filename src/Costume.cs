using UnityEngine;

/// <summary>
/// The sprites a player wears, one for each ItemType.
/// </summary>
public class Costume
{
	public Sprite Head;
	public Sprite Eye;
	public Sprite Mouth;
	public Sprite Back;
	public Sprite Shirt;

	/// <summary>
	/// Puts the item's icon in the part of its type.
	/// </summary>
	public void SetItem(Item item)
	{
		switch (item.Type)
		{
		case ItemType.Head:
			Head = item.icon;
			break;
		case ItemType.Eye:
			Eye = item.icon;
			break;
		case ItemType.Mouth:
			Mouth = item.icon;
			break;
		case ItemType.Back:
			Back = item.icon;
			break;
		case ItemType.Shirt:
			Shirt = item.icon;
			break;
		}
	}
}

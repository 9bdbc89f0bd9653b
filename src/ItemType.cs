/// <summary>
/// The costume parts, in the order of the player's item lists: head, eye, mouth, back, shirt.
/// </summary>
public enum ItemType
{
	Head,
	Eye,
	Mouth,
	Back,
	Shirt
}

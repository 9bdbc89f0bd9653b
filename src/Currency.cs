/// <summary>
/// The coins the shop takes, one for each medal.
/// </summary>
public enum Currency
{
	Bronze,
	Silver,
	Gold
}

/// <summary>
/// The coins the player holds, earned with the medals.
/// </summary>
[System.Serializable]
public class PlayerData
{
	public int Gold;
	public int Silver;
	public int Bronze;
}

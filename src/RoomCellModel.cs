
/// <summary>
/// Serializable holder of a single money amount, kept in Money.
/// </summary>
[System.Serializable]
public class RoomCellModel
{
	public long Money;
}


public class RoomCellModel
{
	public long Money;
}


/// <summary>
/// Three room kinds numbered 1 to 3; the default value 0 names none.
/// </summary>
public enum RoomType
{
	TypeTapSu = 1,
	TypeDaiGia = 2,
	TypeVip = 3,
}

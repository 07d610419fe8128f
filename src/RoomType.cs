
public enum RoomType
{
	TypeTapSu = 0,
	TypeDaiGia = 1,
	TypeVip = 2,
}

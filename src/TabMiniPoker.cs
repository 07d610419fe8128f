
/// <summary>
/// Mini Poker tabs; NoOne = 0 is the enum's default, ahead of the other three.
/// </summary>
public enum TabMiniPoker
{
	NoOne = 0,
	History = 1,
	TopUSer = 2,
	HuThuong = 3,
}

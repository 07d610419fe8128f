
/// <summary>
/// ID_EVENT is key "0", where the shown requests and replies carry their number.
/// </summary>
public static class EventParams
{
	public const string ID_EVENT = "0";
	public const string SENDER = "9";
}

// Replacement for third-party NGUI: EventDelegate
using System.Collections.Generic;

public class EventDelegate
{
	public static EventDelegate Add(List<EventDelegate> list, Callback callback) { return default; }
	public delegate void Callback();
}

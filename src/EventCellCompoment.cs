
public class EventCellCompoment
{
}

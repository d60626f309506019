/// <summary>
/// Event object handed to a DataEventHandlerFunction.
/// </summary>
public class CEvent
{
}

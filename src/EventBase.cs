/// <summary>
/// The base of the game's events; T is the type of the payload.
/// </summary>
public class EventBase<T>
{
}

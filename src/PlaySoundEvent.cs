/// <summary>
/// An event carrying a string payload that adds nothing to EventBase.
/// </summary>
public class PlaySoundEvent : EventBase<string>
{

}

using UnityEngine;

/// <summary>
/// An event signalling that the current frontend overlay should be ended. Listened to by the shared "Back" button in the top header.
/// </summary>
public class CloseOverlayEvent : EventBase<int>
{
}

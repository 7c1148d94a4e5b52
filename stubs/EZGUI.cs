// Stand-in for the EZ GUI plug-in (texts, sprites, buttons): plain components that hold what the screen shows.
using System;
using UnityEngine;

public class SpriteText : MonoBehaviour
{
    public string Text = string.Empty;
    public Color Color = new Color(1f, 1f, 1f);

    public void SetColor(Color color)
    {
        Color = color;
        Console.WriteLine("[" + gameObject.name + "] colour " + color);
    }
}

public class PackedSprite : MonoBehaviour
{
    public Color Color = new Color(1f, 1f, 1f);
    /// <summary>The animation playing, blank for none.</summary>
    public string PlayingAnim = string.Empty;

    public void PlayAnim(string name) { PlayingAnim = name; }
}

public struct POINTER_INFO
{
    public enum INPUT_EVENT { PRESS, RELEASE, RELEASE_OFF, TAP }
    public INPUT_EVENT evt;
}

public delegate void EZInputDelegate(ref POINTER_INFO ptr);

public class UIButton : MonoBehaviour
{
    /// <summary>The script and its method that a tap calls.</summary>
    public MonoBehaviour _script;
    public string _method;
    private EZInputDelegate _inputDelegate;

    public void SetInputDelegate(EZInputDelegate inputDelegate) { _inputDelegate = inputDelegate; }

    /// <summary>For the host: a tap passes PRESS then TAP to the input delegate, then calls the method.</summary>
    public void Tap()
    {
        foreach (var evt in new[] { POINTER_INFO.INPUT_EVENT.PRESS, POINTER_INFO.INPUT_EVENT.TAP })
        {
            var ptr = new POINTER_INFO { evt = evt };
            if (_inputDelegate != null) _inputDelegate(ref ptr);
        }
        if (_script != null) EngineHost.Send(_script, _method);
    }
}

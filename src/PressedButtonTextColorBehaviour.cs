/*
 * Tints a button's label with _pressedColor while it is pressed. On release, release-off or tap it
 * puts back the color captured in Awake.
 */
using UnityEngine;

public class PressedButtonTextColorBehaviour : MonoBehaviour {

    public SpriteText _text;
    public Color _pressedColor;

    private Color _normalColor;
    private UIButton _button;

    public void Awake()
    {
        // The color is captured only once, so a label color changed later by other code is
        // replaced on release.
        _normalColor = _text.Color;
        _button = GetComponent<UIButton>();
        _button.SetInputDelegate(OnPressed);
    }

    public void OnPressed(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS)
        {
            _text.SetColor(_pressedColor);

        }
        else if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE_OFF ||
            ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE || ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            _text.SetColor(_normalColor);

        } 
    }

}

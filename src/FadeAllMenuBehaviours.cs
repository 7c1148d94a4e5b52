using UnityEngine;

/// <summary>
/// Shows a menu and fades its texts and sprites in, or fades them out and then hides the menu.
/// </summary>
public class FadeAllMenuBehaviours : DoSomethingOnEndSceneBehaviour
{
    public SpriteText[] _texts = new SpriteText[0];
    public PackedSprite[] _sprites = new PackedSprite[0];
    public float _fadeTime = 0.5f;

    private float _alpha;
    /// <summary>
    /// 1 while fading in, -1 while fading out, 0 when no fade runs.
    /// </summary>
    private int _fadeDirection;

    public virtual void Awake()
    {
        // the menu starts hidden, so a fade in starts from clear
        SetAlpha(0);
    }

    public virtual void Update()
    {
        if (_fadeDirection == 0)
            return;

        _alpha += _fadeDirection * Time.deltaTime / _fadeTime;
        if (_alpha >= 1)
        {
            _alpha = 1;
            _fadeDirection = 0;
        }
        else if (_alpha <= 0)
        {
            _alpha = 0;
            _fadeDirection = 0;
            SetActive(false);
        }
        SetAlpha(_alpha);
    }

    protected virtual void SetActive(bool active)
    {
        gameObject.SetActive(active);
    }

    public void FadeIn()
    {
        SetActive(true);
        _fadeDirection = 1;
    }

    public void FadeOut()
    {
        _fadeDirection = -1;
    }

    public override void OnSceneEnd()
    {
        FadeOut();
    }

    private void SetAlpha(float alpha)
    {
        foreach (var text in _texts)
        {
            text.Color = new Color(text.Color.r, text.Color.g, text.Color.b, alpha);
        }
        foreach (var sprite in _sprites)
        {
            sprite.Color = new Color(sprite.Color.r, sprite.Color.g, sprite.Color.b, alpha);
        }
    }
}

/*
 * Fades the sprite from transparent to opaque over disappear seconds, then removes this component.
 */
using UnityEngine;

public class LogoVanish : MonoBehaviour {

	void Start() {
		_sprite.Color = new Color(_sprite.Color.r, _sprite.Color.g, _sprite.Color.b, 0);
	}

	private float timer;

	public PackedSprite _sprite;

	public float disappear = 1f;

    private void Update()
    {

        timer += Time.deltaTime;

        if (timer > disappear)
        {
            Destroy(this);
        }

        // Alpha is elapsed time over duration, for example 0.5 s of 1 s gives 0.5.
        _sprite.Color = new Color(_sprite.Color.r, _sprite.Color.g, _sprite.Color.b, timer / disappear);
    }

}

/*
 * On Awake, swaps the attached SpriteText's text for Language.Get's result, using the current text
 * as the key.
 */
using UnityEngine;

public class LocalizeOnActivate : MonoBehaviour
{
	public void Awake()
	{
		SpriteText txt = GetComponent<SpriteText>();
		txt.Text = Language.Get( txt.Text );
	}
}

/// <summary>
/// Serializable pairing of a language word key with a sprite.
/// </summary>
[System.Serializable]
public class SpriteWordKey
{
	public MultiLanguageSupport.WordKey wordKey;
	public UnityEngine.Sprite sprite;
}

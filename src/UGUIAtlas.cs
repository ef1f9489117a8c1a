using UnityEngine;

/// <summary>
/// Sprites of the UI atlases, loaded from Resources "Atlas/&lt;type&gt;/&lt;name&gt;".
/// </summary>
public class UGUIAtlas
{
	public enum AtlasType
	{
		Game
	}

	public static Sprite GetSprite(AtlasType type, string name)
	{
		return Resources.Load<Sprite> (string.Format ("Atlas/{0}/{1}", type, name));
	}
}

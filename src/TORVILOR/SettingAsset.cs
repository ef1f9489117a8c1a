using UnityEngine;

namespace TORVILOR
{
	/// <summary>
	/// The game's settings; Language picks the texts of the templates (Chinese, else English).
	/// </summary>
	public class SettingAsset : ScriptableObject
	{
		public SystemLanguage Language = SystemLanguage.English;
	}
}

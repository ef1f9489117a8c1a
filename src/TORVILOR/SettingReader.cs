namespace TORVILOR
{
	/// <summary>
	/// Reads the game's setting asset, Resources "Setting".
	/// </summary>
	public class SettingReader : IScriptableObjectReader<SettingReader, SettingAsset>
	{
		protected override string AssetName
		{
			get {
				return "Setting";
			}
		}
	}
}

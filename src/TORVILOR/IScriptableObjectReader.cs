using UnityEngine;

namespace TORVILOR
{
	/// <summary>
	/// Static access to one ScriptableObject asset of type TAsset, loaded with Resources.Load on
	/// first use; the reader TReader names the asset.
	/// </summary>
	public abstract class IScriptableObjectReader<TReader, TAsset>
		where TReader : IScriptableObjectReader<TReader, TAsset>, new()
		where TAsset : UnityEngine.ScriptableObject
	{
		private static TAsset sAsset = null;

		public static TAsset ScriptableObject
		{
			get {
				if (sAsset == null) {
					sAsset = Resources.Load<TAsset> (new TReader ().AssetName);
				}
				return sAsset;
			}
		}

		/// <summary>
		/// The asset's path under Resources, without extension.
		/// </summary>
		protected abstract string AssetName { get; }
	}
}

using UnityEngine;

namespace TORVILOR
{
	/// <summary>
	/// The component that the root object of a UI atlas bundle carries; AssetsBundleManager keeps
	/// one per atlas name.
	/// </summary>
	public class UIAtlas : MonoBehaviour
	{
	}
}

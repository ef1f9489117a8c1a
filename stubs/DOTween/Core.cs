// Small working replacement for the DOTween tween library (not its code): getter/setter delegates and plugin option types.
namespace DG.Tweening.Core
{
	/// <summary>Reads the value a tween drives.</summary>
	public delegate T DOGetter<out T>();

	/// <summary>Writes the value a tween drives.</summary>
	public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening.Plugins.Options
{
	/// <summary>Options of a float tween (none are used).</summary>
	public struct FloatOptions { }

	/// <summary>Options of a vector tween (none are used).</summary>
	public struct VectorOptions { }

	/// <summary>Options of a color tween (none are used).</summary>
	public struct ColorOptions { }
}

using UnityEngine;

namespace WJFramework
{
	/// <summary>
	/// Batches changes: Dirty() marks the object, and OnDoRefresh runs once in the next LateUpdate
	/// however many times Dirty() was called.
	/// </summary>
	public abstract class DirtyObject : MonoBehaviour
	{
		private bool mDirty = false;

		public void Dirty()
		{
			mDirty = true;
		}

		protected abstract void OnDoRefresh();

		private void LateUpdate()
		{
			if (mDirty) {
				mDirty = false;
				OnDoRefresh ();
			}
		}
	}
}

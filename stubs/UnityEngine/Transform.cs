// Stand-in for the Unity engine (not Unity's code): Transform (position, rotation and scale in a
// parent-child hierarchy) and RectTransform (a UI object's transform).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Position, rotation and scale of an object, relative to its parent.</summary>
	public class Transform : Component
	{
		internal Vector3 mLocalPosition = Vector3.zero;
		internal Quaternion mLocalRotation = Quaternion.identity;
		internal Vector3 mLocalScale = Vector3.one;
		internal Transform mParent;
		internal List<Transform> mChildren = new List<Transform>();

		#region Hierarchy

		/// <summary>Setting the parent keeps the world position, rotation and scale.</summary>
		public Transform parent
		{
			get { return mParent; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform parent)
		{
			SetParent(parent, true);
		}

		/// <summary>
		/// Moves the object under parent (null: to the scene root). With worldPositionStays the world position,
		/// rotation and scale are kept, else the local ones.
		/// </summary>
		public void SetParent(Transform parent, bool worldPositionStays)
		{
			if (parent == null)
			{
				parent = null; // a destroyed parent counts as none
			}
			if (parent == mParent)
			{
				return;
			}
			bool wasActive = gameObject.activeInHierarchy;
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			Vector3 worldScale = lossyScale;
			Attach(parent);
			if (worldPositionStays)
			{
				position = worldPosition;
				rotation = worldRotation;
				localScale = parent == null ? worldScale : Divide(worldScale, parent.lossyScale);
			}
			gameObject.ActiveChanged(wasActive);
		}

		public int childCount
		{
			get { return mChildren.Count; }
		}

		public Transform GetChild(int index)
		{
			return mChildren[index];
		}

		/// <summary>The child of that name, or with a path "A/B" the child B of the child A; inactive ones too.</summary>
		public Transform Find(string n)
		{
			Transform current = this;
			foreach (string part in n.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in current.mChildren)
				{
					if (child.name == part)
					{
						next = child;
						break;
					}
				}
				if (next == null)
				{
					return null;
				}
				current = next;
			}
			return current;
		}

		/// <summary>Changes the parent without callbacks or keeping world values.</summary>
		internal void Attach(Transform parent)
		{
			Detach();
			mParent = parent;
			if (parent != null)
			{
				parent.mChildren.Add(this);
			}
			else if (!gameObject.mIsAsset)
			{
				GameObject.sRoots.Add(gameObject);
			}
		}

		/// <summary>Leaves the parent's children (or the scene's roots).</summary>
		internal void Detach()
		{
			if (mParent != null)
			{
				mParent.mChildren.Remove(this);
				mParent = null;
			}
			else
			{
				GameObject.sRoots.Remove(gameObject);
			}
		}

		/// <summary>Puts another transform (a RectTransform) in this one's place, with its values and children.</summary>
		internal void ReplaceWith(Transform other)
		{
			other.mLocalPosition = mLocalPosition;
			other.mLocalRotation = mLocalRotation;
			other.mLocalScale = mLocalScale;
			other.mParent = mParent;
			other.mChildren = mChildren;
			foreach (Transform child in mChildren)
			{
				child.mParent = other;
			}
			if (mParent != null)
			{
				mParent.mChildren[mParent.mChildren.IndexOf(this)] = other;
			}
			other.mGameObject = mGameObject;
			mGameObject.mComponents[0] = other;
			mChildren = new List<Transform>();
			mParent = null;
			mDestroyed = true;
		}

		#endregion

		#region Local and world values

		public Vector3 localPosition
		{
			get { return mLocalPosition; }
			set { mLocalPosition = value; }
		}

		public Quaternion localRotation
		{
			get { return mLocalRotation; }
			set { mLocalRotation = value; }
		}

		public Vector3 localScale
		{
			get { return mLocalScale; }
			set { mLocalScale = value; }
		}

		public Vector3 position
		{
			get { return mParent == null ? mLocalPosition : mParent.LocalToWorld(mLocalPosition); }
			set { mLocalPosition = mParent == null ? value : mParent.WorldToLocal(value); }
		}

		public Quaternion rotation
		{
			get { return mParent == null ? mLocalRotation : mParent.rotation * mLocalRotation; }
			set { mLocalRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}

		/// <summary>The world scale: the scales of the parents times the local one (rotations ignored).</summary>
		public Vector3 lossyScale
		{
			get { return mParent == null ? mLocalScale : Vector3.Scale(mParent.lossyScale, mLocalScale); }
		}

		public Matrix4x4 localToWorldMatrix
		{
			get
			{
				Matrix4x4 local = Matrix4x4.TRS(mLocalPosition, mLocalRotation, mLocalScale);
				return mParent == null ? local : mParent.localToWorldMatrix * local;
			}
		}

		/// <summary>The object's blue axis in the world.</summary>
		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
		}

		/// <summary>A point of this transform's space in the world.</summary>
		private Vector3 LocalToWorld(Vector3 point)
		{
			Vector3 result = mLocalPosition + mLocalRotation * Vector3.Scale(mLocalScale, point);
			return mParent == null ? result : mParent.LocalToWorld(result);
		}

		/// <summary>A world point in this transform's space.</summary>
		private Vector3 WorldToLocal(Vector3 point)
		{
			if (mParent != null)
			{
				point = mParent.WorldToLocal(point);
			}
			return Divide(Quaternion.Inverse(mLocalRotation) * (point - mLocalPosition), mLocalScale);
		}

		private static Vector3 Divide(Vector3 a, Vector3 b)
		{
			return new Vector3(b.x == 0f ? 0f : a.x / b.x, b.y == 0f ? 0f : a.y / b.y, b.z == 0f ? 0f : a.z / b.z);
		}

		#endregion
	}

	/// <summary>The transform of a UI object.</summary>
	public class RectTransform : Transform
	{
		/// <summary>The position relative to the anchors; here the local x and y.</summary>
		public Vector2 anchoredPosition
		{
			get { return new Vector2(mLocalPosition.x, mLocalPosition.y); }
			set { mLocalPosition = new Vector3(value.x, value.y, mLocalPosition.z); }
		}
	}
}

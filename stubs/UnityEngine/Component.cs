// Stand-in for the Unity engine (not Unity's code): Component (a part of a GameObject) and Behaviour
// (a component that can be enabled and disabled).
using System;

namespace UnityEngine
{
	/// <summary>A part of a GameObject.</summary>
	public class Component : Object
	{
		internal GameObject mGameObject;

		public GameObject gameObject
		{
			get { return mGameObject; }
		}

		public Transform transform
		{
			get { return mGameObject.transform; }
		}

		public string tag
		{
			get { return mGameObject.tag; }
			set { mGameObject.tag = value; }
		}

		public T GetComponent<T>()
		{
			return mGameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return mGameObject.GetComponent(type);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return mGameObject.GetComponentsInChildren<T>(includeInactive);
		}

		public void SendMessage(string methodName, object value)
		{
			mGameObject.SendMessage(methodName, value);
		}

		/// <summary>Destroys this component alone (its GameObject stays).</summary>
		internal void DestroyComponent()
		{
			if (this is Transform)
			{
				Debug.LogError("Destroying the transform component is not permitted.");
				return;
			}
			MonoBehaviour behaviour = this as MonoBehaviour;
			if (behaviour != null)
			{
				behaviour.RunDisable();
				behaviour.RunDestroy();
			}
			if (mGameObject != null)
			{
				mGameObject.mComponents.Remove(this);
			}
			mDestroyed = true;
		}
	}

	/// <summary>A component that can be enabled and disabled.</summary>
	public class Behaviour : Component
	{
		internal bool mEnabled = true;

		/// <summary>Enabling or disabling a MonoBehaviour on an active object runs OnEnable or OnDisable.</summary>
		public bool enabled
		{
			get { return mEnabled; }
			set
			{
				if (mEnabled == value)
				{
					return;
				}
				mEnabled = value;
				EnabledChanged();
			}
		}

		internal virtual void EnabledChanged()
		{
		}
	}
}

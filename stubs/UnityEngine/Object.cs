// Stand-in for the Unity engine (not Unity's code): Object, the base of every engine object (name,
// hideFlags, a destroyed object compares equal to null), Destroy, DestroyImmediate, Instantiate and
// DontDestroyOnLoad.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Base of every engine object. A destroyed object is equal to null and false as a bool, as in Unity.
	/// </summary>
	public class Object
	{
		private class PendingDestroy
		{
			public Object target;
			public float due;
		}

		/// <summary>Destroy calls waiting for the end of a frame (or for their delay).</summary>
		private static readonly List<PendingDestroy> sPendingDestroys = new List<PendingDestroy>();

		private string mName = string.Empty;

		internal bool mDestroyed;

		public Object()
		{
		}

		/// <summary>The object's name; a component's name is its GameObject's name.</summary>
		public string name
		{
			get
			{
				Component component = this as Component;
				if (component != null && component.mGameObject != null)
				{
					return component.mGameObject.name;
				}
				return mName;
			}
			set
			{
				Component component = this as Component;
				if (component != null && component.mGameObject != null)
				{
					component.mGameObject.name = value;
				}
				else
				{
					mName = value;
				}
			}
		}

		public HideFlags hideFlags { get; set; }

		#region Null when destroyed

		private static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.mDestroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = IsNull(a);
			bool bNull = IsNull(b);
			if (aNull || bNull)
			{
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		#endregion

		#region Destroy

		/// <summary>Destroys the object at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		/// <summary>
		/// Destroys the object at the end of the frame in which t seconds have passed. A GameObject takes its
		/// children and components with it; OnDisable and OnDestroy run.
		/// </summary>
		public static void Destroy(Object obj, float t)
		{
			if (obj == null)
			{
				return;
			}
			PendingDestroy pending = new PendingDestroy();
			pending.target = obj;
			pending.due = Time.time + t;
			sPendingDestroys.Add(pending);
		}

		/// <summary>Destroys the object now.</summary>
		public static void DestroyImmediate(Object obj)
		{
			DestroyNow(obj);
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null)
			{
				return;
			}
			GameObject gameObject = obj as GameObject;
			Component component = obj as Component;
			if (gameObject != null)
			{
				gameObject.DestroyTree();
			}
			else if (component != null)
			{
				component.DestroyComponent();
			}
			else
			{
				obj.mDestroyed = true;
			}
		}

		/// <summary>End of frame: destroys what is due, including what OnDestroy asks to destroy.</summary>
		internal static void DestroyDue()
		{
			while (true)
			{
				PendingDestroy pending = sPendingDestroys.Find(p => p.due <= Time.time);
				if (pending == null)
				{
					return;
				}
				sPendingDestroys.Remove(pending);
				DestroyNow(pending.target);
			}
		}

		internal static void ClearPendingDestroys()
		{
			sPendingDestroys.Clear();
		}

		#endregion

		#region Instantiate

		/// <summary>
		/// A copy of a GameObject (or of a component's GameObject), copied with its children and
		/// components; the copy's root is named "(Clone)" after the original, sits at the scene root where the
		/// original is in the world, and its components wake (Awake, OnEnable) when it is active.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			if (original == null)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject gameObject = original as GameObject;
			Component component = original as Component;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = GameObject.CopyTree(gameObject != null ? gameObject : component.gameObject, copies);
			return gameObject != null ? copy : copies[component];
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		/// <summary>
		/// Copies the instance fields of a component below the engine's base classes. Values and strings are
		/// copied; engine objects inside the copied tree become their copies, others are shared. Other references
		/// (events, lists, plain classes) keep what the copy's constructor made.
		/// </summary>
		internal static void CopyFields(Object from, Object to, Dictionary<Object, Object> copies)
		{
			Type type = from.GetType();
			while (type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component) && type != typeof(Object))
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = field.GetValue(from);
					if (value == null || value is string || value.GetType().IsValueType)
					{
						field.SetValue(to, value);
					}
					else if (value is Object)
					{
						field.SetValue(to, Remap((Object)value, copies));
					}
				}
				type = type.BaseType;
			}
		}

		private static Object Remap(Object o, Dictionary<Object, Object> copies)
		{
			Object copy;
			return copies.TryGetValue(o, out copy) ? copy : o;
		}

		#endregion

		/// <summary>
		/// Keeps a root GameObject (or a component's root GameObject) and its children when a scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject gameObject = target as GameObject;
			if (gameObject == null && target is Component)
			{
				gameObject = ((Component)target).gameObject;
			}
			if (gameObject == null)
			{
				return;
			}
			if (gameObject.transform.parent != null)
			{
				Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
				return;
			}
			gameObject.mDontDestroyOnLoad = true;
		}
	}
}

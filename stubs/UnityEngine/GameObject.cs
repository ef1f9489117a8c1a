// Stand-in for the Unity engine (not Unity's code): GameObject (components, active state, Find,
// SendMessage) and the list of scene objects that the rest of the stand-in walks.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>An object of the scene: a Transform and other components, children through the Transform.</summary>
	public sealed class GameObject : Object
	{
		/// <summary>Root objects of the scene (DontDestroyOnLoad ones too), in the order they became roots.</summary>
		internal static readonly List<GameObject> sRoots = new List<GameObject>();

		internal readonly List<Component> mComponents = new List<Component>();
		internal bool mActiveSelf = true;
		/// <summary>Loaded from a file (Resources, AssetBundle): not in the scene, never woken.</summary>
		internal bool mIsAsset;
		internal bool mDontDestroyOnLoad;
		private bool mDestroying;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, false)
		{
		}

		internal GameObject(string name, bool isAsset)
		{
			this.name = name;
			mIsAsset = isAsset;
			AttachComponent(new Transform());
			if (!isAsset)
			{
				sRoots.Add(this);
			}
		}

		public Transform transform
		{
			get { return (Transform)mComponents[0]; }
		}

		public int layer { get; set; }

		public string tag { get; set; } = "Untagged";

		public bool activeSelf
		{
			get { return mActiveSelf; }
		}

		/// <summary>Active itself and all its parents active.</summary>
		public bool activeInHierarchy
		{
			get
			{
				Transform parent = transform.mParent;
				return mActiveSelf && (parent == null || parent.gameObject.activeInHierarchy);
			}
		}

		/// <summary>
		/// Activating wakes the scripts below that are now active (Awake if not yet, OnEnable); deactivating runs
		/// their OnDisable.
		/// </summary>
		public void SetActive(bool value)
		{
			if (mActiveSelf == value)
			{
				return;
			}
			bool wasActive = activeInHierarchy;
			mActiveSelf = value;
			ActiveChanged(wasActive);
		}

		#region Components

		public T GetComponent<T>()
		{
			foreach (Component component in mComponents)
			{
				if (component is T)
				{
					return (T)(object)component;
				}
			}
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component component in mComponents)
			{
				if (type.IsInstanceOfType(component))
				{
					return component;
				}
			}
			return null;
		}

		/// <summary>The T components of this object and all below it, depth first; active objects only unless includeInactive.</summary>
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> found = new List<T>();
			CollectComponents(found, includeInactive);
			return found.ToArray();
		}

		private void CollectComponents<T>(List<T> found, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy)
			{
				return;
			}
			foreach (Component component in mComponents)
			{
				if (component is T)
				{
					found.Add((T)(object)component);
				}
			}
			foreach (Transform child in transform.mChildren)
			{
				child.gameObject.CollectComponents(found, includeInactive);
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>
		/// Adds a component; a RectTransform replaces the Transform. A script wakes at once (Awake, OnEnable)
		/// when the object is active.
		/// </summary>
		public Component AddComponent(Type componentType)
		{
			if (componentType == typeof(RectTransform))
			{
				if (!(transform is RectTransform))
				{
					transform.ReplaceWith(new RectTransform());
				}
				return transform;
			}
			if (componentType == typeof(Transform))
			{
				return transform;
			}
			Component component = (Component)Activator.CreateInstance(componentType, true);
			AttachComponent(component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null && !mIsAsset && activeInHierarchy)
			{
				behaviour.RunAwakeAndEnable();
			}
			return component;
		}

		internal void AttachComponent(Component component)
		{
			component.mGameObject = this;
			mComponents.Add(component);
			if (!mIsAsset && component is MonoBehaviour)
			{
				MonoBehaviour.sLive.Add((MonoBehaviour)component);
			}
		}

		#endregion

		/// <summary>
		/// Calls the method of that name (taking no argument or value) on every script of this object, if the
		/// object is active. Logs an error when no script has it.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			if (!activeInHierarchy)
			{
				return;
			}
			bool received = false;
			foreach (Component component in mComponents.ToArray())
			{
				MonoBehaviour behaviour = component as MonoBehaviour;
				if (behaviour != null && behaviour.CallMessage(methodName, value))
				{
					received = true;
				}
			}
			if (!received)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		#region Find

		/// <summary>
		/// The first active scene object of that name, or with a path "A/B" the first active object B whose parent
		/// is named A ("/A/B": A a root). Null when none.
		/// </summary>
		public static GameObject Find(string name)
		{
			bool rooted = name.StartsWith("/");
			string[] path = (rooted ? name.Substring(1) : name).Split('/');
			foreach (GameObject gameObject in SceneObjects())
			{
				if (gameObject.activeInHierarchy && gameObject.HasPath(path, rooted))
				{
					return gameObject;
				}
			}
			return null;
		}

		private bool HasPath(string[] path, bool rooted)
		{
			Transform t = transform;
			for (int i = path.Length - 1; i >= 0; i--)
			{
				if (t == null || t.gameObject.name != path[i])
				{
					return false;
				}
				t = t.mParent;
			}
			return !rooted || t == null;
		}

		/// <summary>Every scene object, each root followed by the objects below it, depth first.</summary>
		internal static List<GameObject> SceneObjects()
		{
			List<GameObject> all = new List<GameObject>();
			foreach (GameObject root in sRoots)
			{
				root.CollectTree(all);
			}
			return all;
		}

		private void CollectTree(List<GameObject> all)
		{
			all.Add(this);
			foreach (Transform child in transform.mChildren)
			{
				child.gameObject.CollectTree(all);
			}
		}

		#endregion

		#region Waking and sleeping

		/// <summary>Runs the callbacks of a change of activeInHierarchy of this object.</summary>
		internal void ActiveChanged(bool wasActive)
		{
			if (mIsAsset)
			{
				return;
			}
			bool isActive = activeInHierarchy;
			if (!wasActive && isActive)
			{
				Wake();
			}
			else if (wasActive && !isActive)
			{
				Sleep();
			}
		}

		/// <summary>Awake and OnEnable for the scripts of this active object and the active objects below it.</summary>
		private void Wake()
		{
			if (mDestroyed)
			{
				return;
			}
			foreach (Component component in mComponents.ToArray())
			{
				MonoBehaviour behaviour = component as MonoBehaviour;
				if (behaviour != null && !behaviour.mDestroyed && activeInHierarchy)
				{
					behaviour.RunAwakeAndEnable();
				}
			}
			foreach (Transform child in transform.mChildren.ToArray())
			{
				if (child.gameObject.activeInHierarchy)
				{
					child.gameObject.Wake();
				}
			}
		}

		/// <summary>OnDisable for the enabled scripts of this object and below.</summary>
		private void Sleep()
		{
			foreach (Component component in mComponents.ToArray())
			{
				MonoBehaviour behaviour = component as MonoBehaviour;
				if (behaviour != null)
				{
					behaviour.RunDisable();
				}
			}
			foreach (Transform child in transform.mChildren.ToArray())
			{
				child.gameObject.Sleep();
			}
		}

		#endregion

		#region Copy and destroy

		/// <summary>Instantiate's part: copies the tree, its components and their fields, then wakes the copy.</summary>
		internal static GameObject CopyTree(GameObject original, Dictionary<Object, Object> copies)
		{
			GameObject copy = CopyObjects(original, null, copies);
			foreach (KeyValuePair<Object, Object> pair in copies)
			{
				if (pair.Key is Component && !(pair.Key is Transform))
				{
					CopyFields(pair.Key, pair.Value, copies);
				}
			}
			copy.name = original.name + "(Clone)";
			copy.transform.localPosition = original.transform.position;
			copy.transform.localRotation = original.transform.rotation;
			if (copy.activeInHierarchy)
			{
				copy.Wake();
			}
			return copy;
		}

		private static GameObject CopyObjects(GameObject original, Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(original.name);
			copy.mActiveSelf = original.mActiveSelf;
			copy.layer = original.layer;
			copy.tag = original.tag;
			copies.Add(original, copy);
			if (original.transform is RectTransform)
			{
				copy.transform.ReplaceWith(new RectTransform());
			}
			copies.Add(original.transform, copy.transform);
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			if (parent != null)
			{
				copy.transform.Attach(parent);
			}
			foreach (Component component in original.mComponents)
			{
				if (component is Transform)
				{
					continue;
				}
				Component componentCopy = (Component)Activator.CreateInstance(component.GetType(), true);
				if (component is Behaviour)
				{
					((Behaviour)componentCopy).mEnabled = ((Behaviour)component).mEnabled;
				}
				copy.AttachComponent(componentCopy);
				copies.Add(component, componentCopy);
			}
			foreach (Transform child in original.transform.mChildren)
			{
				CopyObjects(child.gameObject, copy.transform, copies);
			}
			return copy;
		}

		/// <summary>
		/// Destroys this object and all below it: OnDisable, then OnDestroy of the scripts that were awake, then
		/// the objects leave the scene and compare equal to null.
		/// </summary>
		internal void DestroyTree()
		{
			if (mDestroying)
			{
				return;
			}
			List<GameObject> tree = new List<GameObject>();
			CollectTree(tree);
			foreach (GameObject gameObject in tree)
			{
				gameObject.mDestroying = true;
			}
			foreach (GameObject gameObject in tree)
			{
				foreach (Component component in gameObject.mComponents.ToArray())
				{
					MonoBehaviour behaviour = component as MonoBehaviour;
					if (behaviour != null)
					{
						behaviour.RunDisable();
					}
				}
			}
			foreach (GameObject gameObject in tree)
			{
				foreach (Component component in gameObject.mComponents.ToArray())
				{
					MonoBehaviour behaviour = component as MonoBehaviour;
					if (behaviour != null)
					{
						behaviour.RunDestroy();
					}
				}
			}
			transform.Detach();
			foreach (GameObject gameObject in tree)
			{
				foreach (Component component in gameObject.mComponents)
				{
					component.mDestroyed = true;
				}
				gameObject.mDestroyed = true;
			}
		}

		#endregion
	}
}

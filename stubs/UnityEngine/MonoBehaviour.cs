// Stand-in for the Unity engine (not Unity's code): MonoBehaviour, the game's script base: the
// lifecycle messages (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy) and Invoke,
// InvokeRepeating and CancelInvoke.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Base of the game's scripts. The engine calls the messages by name, private and inherited ones too:
	/// Awake at once when the object is active (else when it becomes active), OnEnable with it, Start before
	/// the first Update, Update and LateUpdate each frame while enabled and active, OnDisable, OnDestroy.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		private class InvokeCall
		{
			public MonoBehaviour target;
			public string method;
			public float due;
			/// <summary>Seconds between calls; negative for a single call.</summary>
			public float repeatRate;
		}

		/// <summary>The scripts on scene objects, in the order they were added.</summary>
		internal static readonly List<MonoBehaviour> sLive = new List<MonoBehaviour>();

		private static readonly List<InvokeCall> sInvokes = new List<InvokeCall>();

		private static readonly Dictionary<Type, Dictionary<string, MethodInfo>> sMethods = new Dictionary<Type, Dictionary<string, MethodInfo>>();

		internal bool mAwoken;
		/// <summary>OnEnable ran and OnDisable has not: the script is enabled on an active object.</summary>
		internal bool mOnEnableCalled;
		internal bool mStarted;
		private bool mOnDestroyCalled;

		#region Invoke

		/// <summary>Calls the method of that name after time seconds.</summary>
		public void Invoke(string methodName, float time)
		{
			AddInvoke(methodName, time, -1f);
		}

		/// <summary>Calls the method of that name after time seconds, then every repeatRate seconds.</summary>
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			AddInvoke(methodName, time, repeatRate);
		}

		/// <summary>Cancels the pending calls of that method on this script.</summary>
		public void CancelInvoke(string methodName)
		{
			sInvokes.RemoveAll(c => ReferenceEquals(c.target, this) && c.method == methodName);
		}

		/// <summary>Cancels every pending call on this script.</summary>
		public void CancelInvoke()
		{
			sInvokes.RemoveAll(c => ReferenceEquals(c.target, this));
		}

		private void AddInvoke(string methodName, float time, float repeatRate)
		{
			if (this == null)
			{
				return;
			}
			if (FindMethod(GetType(), methodName) == null)
			{
				Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called.");
				return;
			}
			InvokeCall call = new InvokeCall();
			call.target = this;
			call.method = methodName;
			call.due = Time.time + time;
			call.repeatRate = repeatRate;
			sInvokes.Add(call);
		}

		/// <summary>Runs the calls that are due, each once this frame, earliest first.</summary>
		internal static void RunDueInvokes()
		{
			float now = Time.time;
			List<InvokeCall> due = sInvokes.Where(c => c.due <= now).OrderBy(c => c.due).ToList();
			foreach (InvokeCall call in due)
			{
				if (!sInvokes.Contains(call) || call.target.mDestroyed)
				{
					continue;
				}
				if (call.repeatRate < 0f)
				{
					sInvokes.Remove(call);
				}
				else
				{
					call.due += call.repeatRate;
				}
				call.target.CallMethod(call.method);
			}
		}

		internal static void ClearInvokes()
		{
			sInvokes.Clear();
		}

		#endregion

		#region Lifecycle

		/// <summary>Awake if not yet awake, then OnEnable if enabled on an active object.</summary>
		internal void RunAwakeAndEnable()
		{
			if (!mAwoken)
			{
				mAwoken = true;
				CallMethod("Awake");
			}
			if (mEnabled && !mOnEnableCalled && !mDestroyed && gameObject.activeInHierarchy)
			{
				mOnEnableCalled = true;
				CallMethod("OnEnable");
			}
		}

		internal void RunDisable()
		{
			if (mOnEnableCalled)
			{
				mOnEnableCalled = false;
				CallMethod("OnDisable");
			}
		}

		/// <summary>OnDestroy (if it was ever awake); its pending calls die with it.</summary>
		internal void RunDestroy()
		{
			if (mAwoken && !mOnDestroyCalled)
			{
				mOnDestroyCalled = true;
				CallMethod("OnDestroy");
			}
			CancelInvoke();
			sLive.Remove(this);
		}

		internal override void EnabledChanged()
		{
			if (mGameObject == null || mGameObject.mIsAsset || !mAwoken)
			{
				return;
			}
			if (mEnabled)
			{
				RunAwakeAndEnable();
			}
			else
			{
				RunDisable();
			}
		}

		/// <summary>Start for every script that is enabled on an active object and has not started.</summary>
		internal static void RunStarts()
		{
			bool started = true;
			while (started)
			{
				started = false;
				foreach (MonoBehaviour behaviour in sLive.ToArray())
				{
					if (!behaviour.mStarted && behaviour.mOnEnableCalled && !behaviour.mDestroyed)
					{
						behaviour.mStarted = true;
						behaviour.CallMethod("Start");
						started = true;
					}
				}
			}
		}

		/// <summary>Update or LateUpdate on every started script that is enabled on an active object.</summary>
		internal static void RunUpdates(string methodName)
		{
			foreach (MonoBehaviour behaviour in sLive.ToArray())
			{
				if (behaviour.mStarted && behaviour.mOnEnableCalled && !behaviour.mDestroyed)
				{
					behaviour.CallMethod(methodName);
				}
			}
		}

		#endregion

		#region Calling methods by name

		/// <summary>
		/// Calls the parameterless method of that name (private or inherited) if there is one. An exception it
		/// throws is logged and kept in EngineHost.Exceptions, and the engine goes on, as Unity does.
		/// </summary>
		internal void CallMethod(string methodName)
		{
			MethodInfo method = FindMethod(GetType(), methodName);
			if (method != null)
			{
				Call(method, null);
			}
		}

		/// <summary>SendMessage's part: the method of that name taking no argument or one; false if none.</summary>
		internal bool CallMessage(string methodName, object value)
		{
			for (Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
			{
				foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (method.Name != methodName)
					{
						continue;
					}
					ParameterInfo[] parameters = method.GetParameters();
					if (parameters.Length == 0)
					{
						Call(method, null);
						return true;
					}
					if (parameters.Length == 1)
					{
						Call(method, new object[] { value });
						return true;
					}
				}
			}
			return false;
		}

		private void Call(MethodInfo method, object[] arguments)
		{
			try
			{
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, arguments, null);
			}
			catch (Exception e)
			{
				EngineHost.Report(e);
			}
		}

		/// <summary>The most derived parameterless instance method of that name, any visibility, or null.</summary>
		private static MethodInfo FindMethod(Type type, string methodName)
		{
			Dictionary<string, MethodInfo> methods;
			if (!sMethods.TryGetValue(type, out methods))
			{
				methods = new Dictionary<string, MethodInfo>();
				sMethods.Add(type, methods);
			}
			MethodInfo found;
			if (!methods.TryGetValue(methodName, out found))
			{
				for (Type t = type; t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
				{
					found = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				methods.Add(methodName, found);
			}
			return found;
		}

		#endregion
	}
}

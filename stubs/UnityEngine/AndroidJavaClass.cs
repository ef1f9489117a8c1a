// Stand-in for the Unity engine (not Unity's code): AndroidJavaClass, reaching C# classes in place of the phone's Java classes.
using System;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// A Java class by its full name. There is no Java here: the C# class of that full name (such as
	/// the device stand-in wj.utils.UBridge) answers in its place.
	/// </summary>
	public class AndroidJavaClass
	{
		readonly Type mType;

		/// <summary>Throws when no class has that name.</summary>
		public AndroidJavaClass(string className)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				mType = assembly.GetType(className);
				if (mType != null)
					return;
			}
			throw new Exception("java.lang.ClassNotFoundException: " + className);
		}

		/// <summary>Calls the class's static method of that name and number of arguments.</summary>
		public void CallStatic(string methodName, params object[] args)
		{
			Invoke(methodName, args);
		}

		/// <summary>Calls the class's static method of that name and number of arguments, and returns its answer.</summary>
		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
		{
			return (ReturnType)Invoke(methodName, args);
		}

		object Invoke(string methodName, object[] args)
		{
			if (args == null)
				args = new object[0];
			foreach (MethodInfo method in mType.GetMethods(BindingFlags.Public | BindingFlags.Static))
			{
				if (method.Name == methodName && method.GetParameters().Length == args.Length)
				{
					return method.Invoke(null, BindingFlags.DoNotWrapExceptions, null, args, null);
				}
			}
			throw new Exception("java.lang.NoSuchMethodError: no static method " + methodName + " with " + args.Length + " arguments in " + mType.FullName);
		}
	}
}

// Stand-in for the Unity engine (not Unity's code): Animator, ParticleSystem, Renderer, MeshRenderer, Material, TextMesh, ScriptableObject. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine.Rendering;

namespace UnityEngine.Rendering
{
	/// <summary>Whether a renderer casts shadows.</summary>
	public enum ShadowCastingMode
	{
		Off = 0,
		On = 1,
		TwoSided = 2,
		ShadowsOnly = 3,
	}
}

namespace UnityEngine
{
	/// <summary>Plays animation states by name and keeps bool parameters; it remembers the state it plays.</summary>
	public class Animator : Behaviour
	{
		Dictionary<int, bool> mBools;

		/// <summary>Stand-in only, not engine API: the state last passed to Play (null before any).</summary>
		public string PlayingState { get; private set; }

		public void Play(string stateName)
		{
			PlayingState = stateName;
		}

		public void SetBool(int id, bool value)
		{
			if (mBools == null)
				mBools = new Dictionary<int, bool>();
			mBools[id] = value;
		}

		/// <summary>False for a parameter never set.</summary>
		public bool GetBool(int id)
		{
			bool value;
			return mBools != null && mBools.TryGetValue(id, out value) && value;
		}

		/// <summary>The id of a parameter or state name.</summary>
		public static int StringToHash(string name)
		{
			return (int)Checksum.Crc32(Encoding.UTF8.GetBytes(name));
		}
	}

	/// <summary>A particle effect: only whether it is playing.</summary>
	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	/// <summary>A material's colors by property name; color is "_Color".</summary>
	public class Material : Object
	{
		readonly Dictionary<string, Color> mColors = new Dictionary<string, Color>();

		public Material()
		{
		}

		/// <summary>A copy of source.</summary>
		public Material(Material source)
		{
			name = source.name;
			mColors = new Dictionary<string, Color>(source.mColors);
		}

		public Color color
		{
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public void SetColor(string name, Color value)
		{
			mColors[name] = value;
		}

		/// <summary>White for a property never set (a blank material).</summary>
		public Color GetColor(string name)
		{
			Color value;
			return mColors.TryGetValue(name, out value) ? value : Color.white;
		}
	}

	/// <summary>Draws its object with a material (nothing is drawn here).</summary>
	public class Renderer : Component
	{
		// The material each renderer made for itself; kept outside the fields, so a copy of the
		// object (Instantiate) makes its own again.
		static readonly ConditionalWeakTable<Renderer, Material> sOwnMaterials = new ConditionalWeakTable<Renderer, Material>();

		public Material sharedMaterial { get; set; }

		public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;

		/// <summary>This renderer's own material: on first access a copy of the shared one, which then replaces it.</summary>
		public Material material
		{
			get
			{
				Material own;
				if (sOwnMaterials.TryGetValue(this, out own) && ReferenceEquals(own, sharedMaterial))
					return own;
				own = (object)sharedMaterial != null ? new Material(sharedMaterial) : new Material();
				own.name = own.name + " (Instance)";
				sharedMaterial = own;
				sOwnMaterials.AddOrUpdate(this, own);
				return own;
			}
		}
	}

	/// <summary>Renders a mesh.</summary>
	public class MeshRenderer : Renderer
	{
	}

	/// <summary>3D text in the world.</summary>
	public class TextMesh : Component
	{
		public string text { get; set; } = string.Empty;
	}

	/// <summary>A data asset, not attached to objects.</summary>
	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject
		{
			return (T)CreateInstance(typeof(T));
		}

		public static ScriptableObject CreateInstance(Type type)
		{
			return (ScriptableObject)Activator.CreateInstance(type);
		}
	}
}

// Stand-in for the Unity engine (not Unity's code): UI components (Text, Image, Button; CanvasGroup, Canvas), UnityEvent, pointer events.
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	/// <summary>A listener without arguments.</summary>
	public delegate void UnityAction();

	/// <summary>A list of listeners called in the order they were added.</summary>
	public class UnityEvent
	{
		readonly List<UnityAction> mListeners = new List<UnityAction>();

		public void AddListener(UnityAction call)
		{
			mListeners.Add(call);
		}

		public void RemoveListener(UnityAction call)
		{
			mListeners.Remove(call);
		}

		/// <summary>Calls the listeners there are when it starts.</summary>
		public void Invoke()
		{
			foreach (UnityAction call in mListeners.ToArray())
				call();
		}
	}
}

namespace UnityEngine.EventSystems
{
	/// <summary>The object that routes input to the UI (the host does that here, so it is empty).</summary>
	public class EventSystem
	{
	}

	/// <summary>A pointer event: the pressed object, the screen position and the move since the last event.</summary>
	public class PointerEventData
	{
		public PointerEventData(EventSystem eventSystem)
		{
		}

		public GameObject pointerPress { get; set; }
		public Vector2 position { get; set; }
		public Vector2 delta { get; set; }
	}

	public interface IPointerClickHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}

	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}

	public interface IBeginDragHandler
	{
		void OnBeginDrag(PointerEventData eventData);
	}

	public interface IDragHandler
	{
		void OnDrag(PointerEventData eventData);
	}

	public interface IEndDragHandler
	{
		void OnEndDrag(PointerEventData eventData);
	}
}

namespace UnityEngine.UI
{
	/// <summary>A UI label.</summary>
	public class Text : MonoBehaviour
	{
		public string text { get; set; } = string.Empty;
	}

	/// <summary>A UI picture: sprite, tint color and how much of it is filled (0 to 1).</summary>
	public class Image : MonoBehaviour
	{
		float mFillAmount = 1f;

		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;

		public float fillAmount
		{
			get { return mFillAmount; }
			set { mFillAmount = Mathf.Clamp01(value); }
		}
	}

	/// <summary>A UI button: a click on its object invokes onClick.</summary>
	public class Button : MonoBehaviour, IPointerClickHandler
	{
		/// <summary>Listeners added by code; a copy of the button (Instantiate) starts with none, as in the engine.</summary>
		public UnityEvent onClick { get; set; } = new UnityEvent();

		public void OnPointerClick(PointerEventData eventData)
		{
			if (enabled)
				onClick.Invoke();
		}
	}
}

namespace UnityEngine
{
	/// <summary>Fades a UI group: alpha from 0 to 1.</summary>
	public class CanvasGroup : MonoBehaviour
	{
		float mAlpha = 1f;

		public float alpha
		{
			get { return mAlpha; }
			set { mAlpha = Mathf.Clamp01(value); }
		}
	}

	/// <summary>The root of a UI; scaleFactor turns UI units into screen pixels.</summary>
	public class Canvas : Behaviour
	{
		public float scaleFactor { get; set; } = 1f;
	}
}

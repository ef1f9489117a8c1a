/*
 * Each interface callback the EventSystem calls on this object is handed on unchanged to the event
 * of the same name, so scene code such as CharacterSelectScene subscribes with lambdas instead of
 * writing its own handler component.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Raises the pointer and drag events that reach this UI object as C# events.
/// </summary>
public class UGUIEvent : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
{
	public event Action<PointerEventData> onPointerDown;
	public event Action<PointerEventData> onPointerUp;
	public event Action<PointerEventData> onPointerClick;
	public event Action<PointerEventData> onBeginDrag;
	public event Action<PointerEventData> onDrag;
	public event Action<PointerEventData> onEndDrag;

	public void OnPointerDown(PointerEventData eventData)
	{
		// With no subscriber the event field is null, and invoking it would throw a
		// NullReferenceException, so each callback checks first.
		if (onPointerDown != null) {
			onPointerDown (eventData);
		}
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		if (onPointerUp != null) {
			onPointerUp (eventData);
		}
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		if (onPointerClick != null) {
			onPointerClick (eventData);
		}
	}

	/// <summary>
	/// Unity sends begin-drag only once the pointer has moved past the EventSystem's drag
	/// threshold.
	/// </summary>
	public void OnBeginDrag(PointerEventData eventData)
	{
		if (onBeginDrag != null) {
			onBeginDrag (eventData);
		}
	}

	public void OnDrag(PointerEventData eventData)
	{
		if (onDrag != null) {
			onDrag (eventData);
		}
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		if (onEndDrag != null) {
			onEndDrag (eventData);
		}
	}
}

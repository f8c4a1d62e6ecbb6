/*
 * Routes Unity EventSystem pointer and selection callbacks on a GameObject to plain delegate
 * fields. Callers get the component through Get, which adds it once and then reuses it, and assign
 * only the delegates they need. Each override calls its delegate with the component's own
 * GameObject and drops the event data. A delegate left null makes that event do nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class EventTriggerListener : EventTrigger {
	/// <summary>  
	/// 代理  
	/// </summary>  
	/// <param name="go"></param>  
	public delegate void VoidDelegate (GameObject go);  
	/// <summary>  
	/// 点击的时候  
	/// </summary>  
	public VoidDelegate onClick;  
	/// <summary>  
	/// 按下的时候  
	/// </summary>  
	public VoidDelegate onDown;  
	/// <summary>  
	/// 进入的时候  
	/// </summary>  
	public VoidDelegate onEnter;  
	/// <summary>  
	/// 退出的时候  
	/// </summary>  
	public VoidDelegate onExit;  
	/// <summary>  
	/// 释放的时候  
	/// </summary>  
	public VoidDelegate onUp;  
	/// <summary>  
	/// 选中的时候  
	/// </summary>  
	public VoidDelegate onSelect;  
	/// <summary>  
	/// 更新选择的时候  
	/// </summary>  
	public VoidDelegate onUpdateSelect;  
	
	public object parameter;
	/// <summary>
	/// If the object already has a listener, that one is returned. Repeated Get calls therefore
	/// share one component, and assigning a delegate again replaces the earlier handler instead of
	/// adding a second component.
	/// </summary>
	static public EventTriggerListener Get (GameObject go) {  
		EventTriggerListener listener = go.GetComponent<EventTriggerListener>();  
		if (listener == null) {
			listener = go.AddComponent<EventTriggerListener>();
		}
		return listener;  
	}  
	
	public override void OnPointerClick (PointerEventData eventData){ 
		if (onClick != null){
			onClick(gameObject);  
		}
	}  
	
	
	public override void OnPointerDown (PointerEventData eventData){ 
		if (onDown != null){
			onDown(gameObject); 
		}
	}   
	
	
	public override void OnPointerEnter (PointerEventData eventData){ 
		if (onEnter != null){
			onEnter(gameObject); 
		}
	}   
	
	
	public override void OnPointerExit (PointerEventData eventData){ 
		if (onExit != null){
			onExit(gameObject);  
		}
	}   
	
	public override void OnPointerUp (PointerEventData eventData){ 
		if (onUp != null){
			onUp(gameObject);
		}
	}   
	
	public override void OnSelect (BaseEventData eventData){ 
		if (onSelect != null){
			onSelect(gameObject); 
		}
	}   
	
	public override void OnUpdateSelected (BaseEventData eventData){ 
		if (onUpdateSelect != null){
			onUpdateSelect(gameObject); 
		}
	}  
} 

// Stand-in for the Unity engine: the event system that selects objects and delivers UI events.
namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler
	{
	}

	public interface IPointerEnterHandler : IEventSystemHandler
	{
		void OnPointerEnter(PointerEventData eventData);
	}

	public interface IPointerClickHandler : IEventSystemHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}

	public interface ISelectHandler : IEventSystemHandler
	{
		void OnSelect(BaseEventData eventData);
	}

	public class BaseEventData
	{
		public BaseEventData(EventSystem eventSystem)
		{
		}
	}

	public class PointerEventData : BaseEventData
	{
		public PointerEventData(EventSystem eventSystem) : base(eventSystem)
		{
		}
	}

	public class EventSystem
	{
		public static EventSystem current = new EventSystem();

		public GameObject currentSelectedGameObject { get; private set; }

		/// <summary>
		/// This stub sends no deselect event to the previous selection, unlike Unity, which sends
		/// OnDeselect to it.
		/// </summary>
		public void SetSelectedGameObject(GameObject selected)
		{
			if (selected == currentSelectedGameObject)
				return;
			currentSelectedGameObject = selected;
			if (selected != null)
				ExecuteEvents.Execute(selected, new BaseEventData(this), ExecuteEvents.selectHandler);
		}
	}

	public static class ExecuteEvents
	{
		public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

		public static readonly EventFunction<IPointerClickHandler> pointerClickHandler = (handler, data) => handler.OnPointerClick((PointerEventData)data);
		public static readonly EventFunction<IPointerEnterHandler> pointerEnterHandler = (handler, data) => handler.OnPointerEnter((PointerEventData)data);
		public static readonly EventFunction<ISelectHandler> selectHandler = (handler, data) => handler.OnSelect(data);

		/// <summary>
		/// Calls the handler on each component of the target that has it.
		/// </summary>
		public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
		{
			bool handled = false;
			foreach (Component component in target.components.ToArray())
			{
				// Only destroyed components are skipped here; Unity also skips components that are
				// not active and enabled.
				if (component is T handler && !component.destroyed)
				{
					functor(handler, eventData);
					handled = true;
				}
			}
			return handled;
		}
	}
}

// Stand-in for the Unity engine's UnityEngine.EventSystems: handler interfaces, event data,
// a raycast over the active UI graphics, and ExecuteEvents calling a handler on each component.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

	public class UIBehaviour : MonoBehaviour { }

	public class BaseEventData
	{
		public BaseEventData(EventSystem eventSystem) { }
	}

	public struct RaycastResult
	{
		public GameObject gameObject { get; set; }
	}

	public class PointerEventData : BaseEventData
	{
		public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
		public Vector2 position { get; set; }
		public RaycastResult pointerCurrentRaycast { get; set; }
		/// <summary>
		/// Always Camera.main in this stub. Unity gives the camera of the press raycast, which is
		/// null for a screen-space overlay canvas.
		/// </summary>
		public Camera pressEventCamera { get { return Camera.main; } }
	}

	public class EventSystem : UIBehaviour
	{
		static EventSystem instance;
		public static EventSystem current
		{
			get
			{
				if (instance == null) instance = new GameObject("EventSystem").AddComponent<EventSystem>();
				return instance;
			}
		}

		// Every active UI graphic that takes raycasts and whose rectangle holds the point, topmost first.
		public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
		{
			var hits = new List<GameObject>();
			foreach (GameObject root in Runtime.Roots())
				foreach (GameObject go in Runtime.Walk(root))
				{
					UI.Graphic g = go.Peek<UI.Graphic>();
					if (g == null || !g.raycastTarget || !go.activeInHierarchy) continue;
					RectTransform rt = go.transform as RectTransform;
					Vector3 p = rt.position, s = rt.lossyScale;
					// The rectangle is centred on the position, so pivot and anchors are ignored
					// here. Unity tests the real rectangle of the RectTransform.
					var rect = new Rect(p.x - rt.sizeDelta.x * s.x / 2f, p.y - rt.sizeDelta.y * s.y / 2f, rt.sizeDelta.x * s.x, rt.sizeDelta.y * s.y);
					if (rect.Contains(eventData.position)) hits.Add(go);
				}
			hits.Reverse();
			raycastResults.AddRange(hits.Select(h => new RaycastResult { gameObject = h }));
		}
	}

	public static class ExecuteEvents
	{
		public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

		public static EventFunction<IPointerClickHandler> pointerClickHandler { get; } = (h, d) => h.OnPointerClick((PointerEventData)d);

		// Calls the handler on each enabled component of the object that implements it.
		public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
		{
			if (target == null || !target.activeInHierarchy) return false;
			// Unity's ExecuteEvents does not change the event data. This stub fills in the raycast
			// object when it is empty.
			if (eventData is PointerEventData p && p.pointerCurrentRaycast.gameObject == null)
				p.pointerCurrentRaycast = new RaycastResult { gameObject = target };
			bool handled = false;
			foreach (Component c in target.components.ToArray())
			{
				if (!(c is T handler) || c.destroyed || (c is Behaviour b && !b.enabled)) continue;
				handled = true;
				Runtime.Call(() => functor(handler, eventData));
			}
			return handled;
		}
	}
}

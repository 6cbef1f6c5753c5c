// Stand-in for the Unity engine's UnityEngine.UI: graphics keep their text, sprite and colour
// (nothing is drawn); a Button answers a pointer click by invoking onClick; a Slider's value fires
// its event.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public abstract class Graphic : UIBehaviour
	{
		public Color color { get; set; } = Color.white;
		public Material material { get; set; }
		public bool raycastTarget { get; set; } = true;
		public RectTransform rectTransform { get { return transform as RectTransform; } }
		/// <summary>
		/// Does nothing here. Unity resizes the RectTransform to the sprite's pixel size.
		/// </summary>
		public void SetNativeSize() { }
	}

	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
	}

	public class Text : Graphic
	{
		string value = "";
		public string text { get { return value; } set { this.value = value ?? ""; } }
		public int fontSize { get; set; } = 14;
		// One line of fontSize + 2 per line of text.
		public float preferredHeight { get { return (fontSize + 2) * (value.Split('\n').Length); } }
	}

	public class Button : UIBehaviour, IPointerClickHandler
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

		public void OnPointerClick(PointerEventData eventData)
		{
			// Unity's Button also ignores the click when it is not interactable or not made with
			// the left button. This stub has neither check.
			if (isActiveAndEnabled) onClick.Invoke();
		}
	}

	public class Slider : UIBehaviour
	{
		public class SliderEvent : UnityEvent<float> { }
		float current;
		public SliderEvent onValueChanged { get; set; } = new SliderEvent();

		public float value
		{
			get { return current; }
			set
			{
				// Always clamped to 0–1 here. Unity clamps to minValue and maxValue, which only
				// default to 0 and 1.
				float v = Mathf.Clamp(value, 0f, 1f);
				if (v == current) return;
				current = v;
				onValueChanged.Invoke(v);
			}
		}
	}

	public class InputField : UIBehaviour
	{
		public class SubmitEvent : UnityEvent<string> { }
		string value = "";
		public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();

		public string text
		{
			get { return value; }
			set { this.value = value ?? ""; }
		}
	}

	public class Shadow : UIBehaviour { }
}

namespace UnityEngine
{
	public class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1f;
	}

	public class Canvas : Behaviour
	{
		public Camera worldCamera { get; set; }
	}

	public class Camera : Behaviour
	{
		static Camera mainCamera;

		public static Camera main
		{
			get
			{
				if (mainCamera == null) mainCamera = new GameObject("Main Camera").AddComponent<Camera>();
				return mainCamera;
			}
		}

		// Screen and world map one to one.
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	public static class RectTransformUtility
	{
		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			localPoint = rect == null ? screenPoint : (Vector2)rect.InverseTransformPoint(screenPoint);
			return true;
		}
	}
}

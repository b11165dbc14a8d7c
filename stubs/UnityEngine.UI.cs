// Stands in for the Unity engine's UI, event system and TextMeshPro text (UnityEngine.UI, UnityEngine.EventSystems,
// TMPro): widgets keep their values; the host fires events.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
		public Color color = new Color(0f, 0f, 0f, 1f);
		public int fontSize = 14;
	}

	public class Image : MonoBehaviour
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
		public Sprite sprite;
	}

	public class RawImage : MonoBehaviour
	{
		public Texture texture;
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class Button : MonoBehaviour
	{
		public UnityEvent onClick = new UnityEvent();
		/// <summary>
		/// In this stub this is the first Image on the same object. Unity's Selectable.image
		/// instead returns the button's assigned target graphic as an Image, which may sit on
		/// another object or be null.
		/// </summary>
		public Image image => GetComponent<Image>();
	}

	public class InputField : MonoBehaviour
	{
		public string text = "";
	}

	public class Slider : MonoBehaviour
	{
		public float minValue, maxValue = 1f;
		public UnityEvent<float> onValueChanged = new UnityEvent<float>();
		float v;

		// kept within its range; a change fires onValueChanged, as the engine's does
		public float value
		{
			get => v;
			set
			{
				float n = System.Math.Min(System.Math.Max(value, minValue), maxValue);
				if (n != v)
				{
					v = n;
					onValueChanged.Invoke(n);
				}
			}
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData
	{
		public GameObject selectedObject;
	}

	public class PointerEventData : BaseEventData
	{
		public Vector2 position;
	}

	public interface IPointerEnterHandler
	{
		void OnPointerEnter(PointerEventData eventData);
	}

	public interface IPointerExitHandler
	{
		void OnPointerExit(PointerEventData eventData);
	}

	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}

	public interface IPointerClickHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}

	public enum EventTriggerType
	{
		PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick
	}

	public class EventTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler
	{
		public class TriggerEvent : UnityEvent<BaseEventData>
		{
		}

		public class Entry
		{
			public EventTriggerType eventID;
			public TriggerEvent callback = new TriggerEvent();
		}

		public List<Entry> triggers = new List<Entry>();

		// runs the callbacks of every entry for this event type
		public void fire(EventTriggerType t, BaseEventData d)
		{
			foreach (Entry e in triggers.ToArray())
				if (e.eventID == t)
					e.callback.Invoke(d);
		}

		public void OnPointerEnter(PointerEventData d) => fire(EventTriggerType.PointerEnter, d);
		public void OnPointerExit(PointerEventData d) => fire(EventTriggerType.PointerExit, d);
		public void OnPointerDown(PointerEventData d) => fire(EventTriggerType.PointerDown, d);
		public void OnPointerUp(PointerEventData d) => fire(EventTriggerType.PointerUp, d);
		public void OnPointerClick(PointerEventData d) => fire(EventTriggerType.PointerClick, d);
	}
}

namespace TMPro
{
	public class TMP_Text : UnityEngine.MonoBehaviour
	{
		public string text = "";
	}

	public class TextMeshProUGUI : TMP_Text
	{
	}
}

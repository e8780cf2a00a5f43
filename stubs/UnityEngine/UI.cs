// Stand-in for UnityEngine.UI and UnityEngine.Events (Unity can't run here): widgets that keep the values they are given.
using System;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color { get; set; } = Color.white;
	}

	public class Text : Graphic
	{
		public string text { get; set; } = "";
		public Font font { get; set; }
	}

	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
		public Sprite overrideSprite { get; set; }
		/// <summary>
		/// Stored unclamped in this stub, whereas Unity clamps fillAmount to 0..1.
		/// </summary>
		public float fillAmount { get; set; } = 1f;
	}

	public class RawImage : Graphic
	{
		public Texture texture { get; set; }
	}

	public class InputField : MonoBehaviour
	{
		public string text { get; set; } = "";
		/// <summary>
		/// Empty in this stub, so nothing gains focus; Unity's version starts editing the field.
		/// </summary>
		public void ActivateInputField() { }
	}

	public class Slider : MonoBehaviour
	{
		float val;
		public float minValue { get; set; } = 0f;
		public float maxValue { get; set; } = 1f;
		public float value { get => val; set => val = Mathf.Clamp(value, minValue, maxValue); }
	}

	public class ScrollRect : MonoBehaviour
	{
		public RectTransform content { get; set; }
		public Vector2 velocity { get; set; }
	}

	public class Button : MonoBehaviour
	{
	}
}

// The scripts only import this namespace.
namespace UnityEngine.EventSystems
{
	internal static class EventSystemsStandIn { }
}

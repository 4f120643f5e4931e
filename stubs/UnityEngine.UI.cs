// Stand-in for Unity's UI components (UnityEngine.UI): the values the scripts set and read.
using System;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = string.Empty;
		public int fontSize = 14;
	}

	public class Image : Behaviour
	{
		float fill = 1;
		public Sprite sprite;
		public float fillAmount { get { return fill; } set { fill = Math.Clamp(value, 0f, 1f); } }
	}

	public class Slider : Behaviour
	{
		float current;
		/// <summary>
		/// Fixed 0–1 clamp; Unity's Slider clamps to its minValue–maxValue.
		/// </summary>
		public float value { get { return current; } set { current = Math.Clamp(value, 0f, 1f); } }
	}

	public class InputField : Behaviour { public string text = string.Empty; }

	public class Toggle : Behaviour { public bool isOn; }

	public class ScrollRect : Behaviour { public float horizontalNormalizedPosition; }
}

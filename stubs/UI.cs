// Stand-in for Unity's UnityEngine.UI: the values the game's scripts set, with nothing drawn.
using System;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		float fill = 1;

		/// <summary>Kept within 0..1, as Unity does.</summary>
		public float fillAmount
		{
			get { return fill; }
			set { fill = Math.Clamp(value, 0f, 1f); }
		}
	}

	public class Slider : Behaviour
	{
		public float value;
	}
}

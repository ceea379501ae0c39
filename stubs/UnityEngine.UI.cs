// Stand-in for Unity's UI components: they hold what a screen shows and draw nothing.
using System;

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
	public class Text : EventSystems.UIBehaviour
	{
		public string text = string.Empty;
	}

	public class Image : EventSystems.UIBehaviour
	{
		float fill = 1;
		public Sprite sprite;

		/// <summary>
		/// Clamped to 0..1, as in Unity.
		/// </summary>
		public float fillAmount { get { return fill; } set { fill = Math.Clamp(value, 0f, 1f); } }
	}

	public class Slider : EventSystems.UIBehaviour
	{
		public float value;
	}

	public class Button : EventSystems.UIBehaviour
	{
		public bool interactable = true;
	}
}

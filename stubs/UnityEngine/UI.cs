// Stands in for Unity's UI module (UnityEngine.UI) and UnityEngine.Events: texts, images, buttons with their
// click events, sliders and input fields, keeping their values; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		readonly List<Action> listeners = new List<Action>();

		public void AddListener(Action call) { listeners.Add(call); }
		public void Invoke() { foreach (Action a in listeners.ToArray()) a(); }
	}

	public class UnityEvent<T>
	{
		readonly List<Action<T>> listeners = new List<Action<T>>();

		public void AddListener(Action<T> call) { listeners.Add(call); }
		public void Invoke(T value) { foreach (Action<T> a in listeners.ToArray()) a(value); }
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = string.Empty;
		public int fontSize = 14;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public struct ColorBlock
	{
		public Color normalColor, pressedColor;
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
		public ColorBlock colors = new ColorBlock { normalColor = Color.white, pressedColor = Color.white };
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }

		/// <summary>
		/// Nothing here presses the button, so onClick runs only when some code calls Invoke,
		/// whereas a Unity button is clicked through the event system.
		/// </summary>
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class Slider : Selectable
	{
		public class SliderEvent : UnityEvent<float> { }

		float sliderValue;
		public float minValue;
		public float maxValue = 1f;
		public SliderEvent onValueChanged = new SliderEvent();

		public float value
		{
			get { return sliderValue; }
			set
			{
				float v = Mathf.Clamp(value, minValue, maxValue);
				if (v == sliderValue) return;
				sliderValue = v;
				onValueChanged.Invoke(v);
			}
		}
	}

	public class InputField : Selectable
	{
		public class SubmitEvent : UnityEvent<string> { }

		string fieldText = string.Empty;
		public SubmitEvent onValueChanged = new SubmitEvent();

		public string text
		{
			get { return fieldText; }
			set { fieldText = value ?? string.Empty; onValueChanged.Invoke(fieldText); }
		}
	}
}

namespace UnityEngine.Analytics
{
	/// <summary>Named by a using line only; no member is used.</summary>
	public static class Analytics { }
}

namespace UnityEngine.SocialPlatforms
{
	/// <summary>Named by a using line only; no member is used.</summary>
	public interface ISocialPlatform { }
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public static class SceneManager
	{
		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			return LoadSceneAsync(sceneName, LoadSceneMode.Single);
		}

		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			return EngineLoop.RequestLoad(sceneName, mode == LoadSceneMode.Additive);
		}
	}
}

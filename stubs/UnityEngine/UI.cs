// Stand-in for Unity's UI, events, networking and ads modules: state only, nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour { public string text = ""; }
	public class Outline : MonoBehaviour { public Color effectColor = Color.black; }
	public class Toggle : MonoBehaviour { public bool isOn = true; }

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}

	public class Slider : MonoBehaviour
	{
		public float minValue = 0f;
		public float maxValue = 1f;
		float current;
		public float value
		{
			get { return current; }
			set { current = Mathf.Clamp(value, minValue, maxValue); }
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
	}
}

namespace UnityEngine.Networking
{
	// Only imported by Gdpr.cs; nothing in it is called.
	public class UnityWebRequest { }
}

namespace UnityEngine.Advertisements
{
	// Only imported by Manager.cs; the ad service is not rebuilt.
	public static class Advertisement { }
}

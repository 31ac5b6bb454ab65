// Stands in for Unity's UnityEngine.UI, UnityEngine.Events and Sprite: Unity is not on these machines.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
	public class Sprite : Object
	{
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction ();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction> ();

		public void AddListener (UnityAction call)
		{
			listeners.Add (call);
		}

		public void Invoke ()
		{
			foreach (UnityAction call in listeners.ToArray ())
				call ();
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Sprite overrideSprite;
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	/// <summary>
	/// This stub holds only onClick, while Unity's Button also has interactable and transition
	/// settings from Selectable.
	/// </summary>
	public class Button : Behaviour
	{
		public class ButtonClickedEvent : UnityEvent
		{
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent ();

		public Image image { get { return GetComponent<Image> (); } }
	}
}

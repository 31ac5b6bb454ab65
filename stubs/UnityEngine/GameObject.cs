// Stands in for Unity's GameObject: Unity is not on these machines.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GameObject : Object
	{
		public string tag = "Untagged";
		readonly List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
		}

		public Transform transform { get { return (Transform)components [0]; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy)
				HierarchyActiveChanged (activeInHierarchy);
		}

		// Tells this object's components and those of its active children that they were enabled or disabled.
		void HierarchyActiveChanged (bool now)
		{
			foreach (Component component in components)
				component.OnHierarchyActive (now);
			for (int i = 0; i < transform.childCount; i++)
				if (transform.GetChild (i).gameObject.active)
					transform.GetChild (i).gameObject.HierarchyActiveChanged (now);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> ()
		{
			return components.OfType<T> ().ToArray ();
		}

		/// <summary>
		/// Here every component and child is marked destroyed at once, while Unity's Destroy takes
		/// effect only after the current Update loop.
		/// </summary>
		internal void DestroyContent ()
		{
			foreach (Component component in components)
				Destroy (component);
			for (int i = 0; i < transform.childCount; i++)
				Destroy (transform.GetChild (i).gameObject);
		}
	}
}

// Stands in for Unity's Component, Behaviour, MonoBehaviour and Transform: Unity is not on these machines.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		internal virtual void OnHierarchyActive (bool active)
		{
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform : Component
	{
		public Quaternion rotation = Quaternion.identity;
		readonly List<Transform> children = new List<Transform> ();

		public Transform parent { get; private set; }

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index)
		{
			return children [index];
		}

		/// <summary>
		/// Only the parent links change here, while Unity's SetParent also keeps the world
		/// position, rotation and scale by default.
		/// </summary>
		public void SetParent (Transform newParent)
		{
			if (parent != null)
				parent.children.Remove (this);
			parent = newParent;
			if (newParent != null)
				newParent.children.Add (this);
		}
	}
}

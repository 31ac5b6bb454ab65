// Stands in for Unity's Animator: Unity is not on these machines.
// As in Unity, an Animator that is not active takes no parameters and forgets them when it is disabled.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		// The parameters set since the Animator was last enabled, for the player to show.
		public IReadOnlyDictionary<string, object> parameters { get { return values; } }

		/// <summary>
		/// Any name is stored here, whereas Unity sets only parameters its controller defines and
		/// warns about any other name.
		/// </summary>
		void Set (string name, object value)
		{
			if (gameObject.activeInHierarchy)
				values [name] = value;
		}

		public void SetBool (string name, bool value)
		{
			Set (name, value);
		}

		public bool GetBool (string name)
		{
			return values.TryGetValue (name, out object value) && (bool)value;
		}

		public void SetInteger (string name, int value)
		{
			Set (name, value);
		}

		public int GetInteger (string name)
		{
			return values.TryGetValue (name, out object value) ? (int)value : 0;
		}

		internal override void OnHierarchyActive (bool active)
		{
			if (!active)
				values.Clear ();
		}
	}
}

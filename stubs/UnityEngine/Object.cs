// Stands in for Unity's UnityEngine.Object: Unity is not on these machines.
namespace UnityEngine
{
	public class Object
	{
		public string name;
		bool destroyed;

		public static void Destroy (Object obj)
		{
			obj.destroyed = true;
			if (obj is GameObject go)
				go.DestroyContent ();
		}

		static bool Dead (Object obj)
		{
			return (object)obj == null || obj.destroyed;
		}

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator == (Object a, Object b)
		{
			return (object)a == (object)b || Dead (a) && Dead (b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals (object other)
		{
			return other is Object obj ? this == obj : other == null && Dead (this);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}
	}
}

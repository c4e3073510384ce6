// Stand-in for the Unity engine: the base of every engine object, components and scripts.

namespace UnityEngine {

	public class Object {

		public string name { get; set; }

		internal bool destroyed;

		// As in the engine, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) {
			bool aGone = a is null || a.destroyed;
			bool bGone = b is null || b.destroyed;
			return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals(object other) {
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		/// <summary>
		/// The object gets no more messages and leaves the scene.
		/// </summary>
		public static void Destroy(GameObject obj) {
			Engine.Drop(obj);
		}

		/// <summary>
		/// The object survives scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(GameObject target) {
			target.kept = true;
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : class {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {

		internal bool started;
	}
}

// Stand-in for the Unity engine: scene objects and the components they carry.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public sealed class GameObject : Object {

		internal readonly List<Component> components = new List<Component>();
		internal bool kept;

		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Add(this);
		}

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T GetComponent<T>() where T : class {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		/// <summary>
		/// Adds the components that the type requires first, then the component itself, which gets
		/// its Awake at once.
		/// </summary>
		public Component AddComponent(Type type) {
			foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true)) {
				if (!components.Any(need.requiredType.IsInstanceOfType)) {
					AddComponent(need.requiredType);
				}
			}

			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour) {
				Engine.Send(behaviour, "Awake");
			}
			return component;
		}

		/// <summary>
		/// The first active object of the loaded scene with that name, or null.
		/// </summary>
		public static GameObject Find(string name) {
			return Engine.Objects.FirstOrDefault(o => o.activeSelf && o.name == name);
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {

		public readonly Type requiredType;

		public RequireComponent(Type requiredType) {
			this.requiredType = requiredType;
		}
	}

	public class Transform : Component {

		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; } = new Quaternion(0f, 0f, 0f, 1f);

		/// <summary>
		/// Turns the object about its own axes by the given degrees.
		/// </summary>
		public void Rotate(float xAngle, float yAngle, float zAngle) {
			rotation = rotation * Quaternion.Euler(new Vector3(xAngle, yAngle, zAngle));
		}
	}

	public class Renderer : Component {

		public Material material { get; set; }
	}

	/// <summary>
	/// There is no sound device here and the soundtrack clip is missing art: the source only says
	/// that it plays, and keeps playing while its object lives.
	/// </summary>
	public class AudioSource : Component {

		public bool isPlaying { get; private set; }

		public void Play(ulong delay) {
			isPlaying = true;
			Debug.Log("AudioSource on " + gameObject.name + ": the soundtrack plays (no sound device here)");
		}
	}
}

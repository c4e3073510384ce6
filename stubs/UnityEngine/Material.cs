// Stand-in for the Unity engine: a material holds its shader properties; there are no shaders here.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine {

	public class Material : Object {

		// As in the engine, ints are kept as floats.
		private readonly SortedDictionary<string, object> properties = new SortedDictionary<string, object>();

		public Material(string name) {
			this.name = name;
			Engine.materials.Add(this);
		}

		public void SetFloat(string name, float value) {
			properties[name] = value;
		}

		public void SetInt(string name, int value) {
			properties[name] = (float)value;
		}

		public void SetVector(string name, Vector4 value) {
			properties[name] = value;
		}

		/// <summary>
		/// Takes a Vector4 here, where Unity's SetColor takes a Color; the value is stored as
		/// given, so GetVector reads it back.
		/// </summary>
		public void SetColor(string name, Vector4 value) {
			properties[name] = value;
		}

		public float GetFloat(string name) {
			return properties.TryGetValue(name, out object value) && value is float f ? f : 0f;
		}

		public int GetInt(string name) {
			return (int)GetFloat(name);
		}

		public Vector4 GetVector(string name) {
			return properties.TryGetValue(name, out object value) && value is Vector4 v ? v : new Vector4(0f, 0f, 0f, 0f);
		}

		public override string ToString() {
			return name + ":" + string.Concat(properties.Select(p => " " + p.Key + "=" + (p.Value is float f ? f.ToString("0.###", CultureInfo.InvariantCulture) : p.Value.ToString())));
		}
	}
}

// Stand-in for the Unity engine, not the engine itself: only the members the scripts and the
// example call. Each outside effect the engine is asked for is one line on standard output.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class SerializeField : Attribute {
	}

	public class Object {
		public string name;

		/// <summary>
		/// Unity also destroys a component passed here and does it after the frame. This stub
		/// ignores anything but a GameObject and ends it at once.
		/// </summary>
		public static void Destroy (Object obj) {
			GameObject gameObject = obj as GameObject;
			if (gameObject != null) {
				gameObject.SendMessage ("OnDisable");
				gameObject.destroyed = true;
			}
		}

		// Nothing is ever unloaded here.
		public static void DontDestroyOnLoad (Object target) {
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component {
	}

	public class GameObject : Object {
		List<Component> components = new List<Component> ();
		bool active = true;
		internal bool destroyed;

		public GameObject (string name) {
			this.name = name;
		}

		public bool activeSelf {
			get { return active; }
		}

		/// <summary>
		/// Unity sends OnEnable or OnDisable on a change; this stub only stores the flag.
		/// </summary>
		public void SetActive (bool value) {
			active = value;
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		// Calls the method, public or private, on each component that has it.
		public void SendMessage (string methodName, object value = null) {
			// Unity's default SendMessage logs an error when no component has the method; this
			// stub skips it silently.
			foreach (Component component in components.ToArray ()) {
				if (destroyed) return;
				MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				if (method != null) {
					method.Invoke (component, method.GetParameters ().Length == 0 ? null : new object[] { value });
				}
			}
		}
	}

	public class Texture : Object {
		public int width;
		public int height;
	}

	public class Texture2D : Texture {
		public Texture2D (int width, int height) {
			this.width = width;
			this.height = height;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1f) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class Material : Object {
		Dictionary<string, Color> colors = new Dictionary<string, Color> ();

		public void SetColor (string name, Color value) {
			colors[name] = value;
		}

		public Color GetColor (string name) {
			return colors.GetValueOrDefault (name);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public static class Application {
		public static void OpenURL (string url) {
			Console.WriteLine ("OpenURL " + url);
		}

		public static void LoadLevel (string name) {
			Console.WriteLine ("LoadLevel " + name);
		}
	}

	public static class PlayerPrefs {
		public static void SetString (string key, string value) {
			Console.WriteLine ("PlayerPrefs " + key + " = " + value);
		}

		public static void SetInt (string key, int value) {
			SetString (key, value.ToString ());
		}
	}
}

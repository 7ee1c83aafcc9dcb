// A plain stand-in of the game engine: only the members that src/ and the example call.
// Destroy ignores its delay; Find* also gives inactive objects.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>
		/// This gives a new empty object named with "(Clone)" at the pose; unlike Unity, none of
		/// the original's components are copied.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
			(T)(Object)new GameObject(original.name + "(Clone)") { transform = { position = position, rotation = rotation } };

		public static void Destroy(Object obj, float t) => Destroy(obj);

		/// <summary>
		/// Removal happens at once here, while Unity destroys only after the current frame;
		/// children of a removed object stay in the scene.
		/// </summary>
		public static void Destroy(Object obj) {
			if (obj is GameObject g) GameObject.scene.Remove(g);
			if (obj is Component c) c.gameObject.components.Remove(c);
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> scene = new();
		internal List<Component> components = new();
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		// Calls the component's Awake, as the engine does.
		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			call(c, "Awake", null);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public void SetActive(bool value) => activeSelf = value;

		/// <summary>
		/// A method that no component has is skipped silently; Unity's default SendMessage logs an
		/// error when there is no receiver.
		/// </summary>
		public void SendMessage(string methodName, object value = null) {
			foreach (Component c in components.ToArray()) call(c, methodName, value);
		}

		static void call(Component c, string methodName, object value) {
			MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
		}

		public static GameObject Find(string name) => scene.Find(g => g.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => scene.Find(g => g.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => scene.FindAll(g => g.tag == tag).ToArray();
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		List<Transform> children = new();

		public void SetParent(Transform parent) => parent?.children.Add(this);
		public Transform GetChild(int index) => children[index];
		/// <summary>
		/// Angles add up without wrapping, where Unity keeps each Euler angle within 0 to 360.
		/// </summary>
		public void Rotate(float xAngle, float yAngle, float zAngle) => rotation.eulerAngles += new Vector3(xAngle, yAngle, zAngle);
	}

	public class Behaviour : Component { }
	public class MonoBehaviour : Behaviour { }
	public class Rigidbody2D : Component { }
	public class MeshRenderer : Component { }
	public class Collider2D : Behaviour { }
	public class CircleCollider2D : Collider2D { }

	public class Collision2D { public GameObject gameObject; }

	public static class Physics2D {
		static List<(Collider2D, Collider2D)> ignored = new();

		public static void IgnoreCollision(Collider2D collider1, Collider2D collider2) => ignored.Add((collider1, collider2));
		public static bool GetIgnoreCollision(Collider2D collider1, Collider2D collider2) => ignored.Contains((collider1, collider2)) || ignored.Contains((collider2, collider1));
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		// At most maxDistanceDelta toward target, never past it.
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 d = new Vector3(target.x - current.x, target.y - current.y, target.z - current.z);
			float distance = MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
			float f = maxDistanceDelta / distance;
			return distance <= maxDistanceDelta ? target : current + new Vector3(d.x * f, d.y * f, d.z * f);
		}

		public override string ToString() => $"({x}, {y}, {z})";
	}

	// Keeps Euler angles only.
	public struct Quaternion { public Vector3 eulerAngles; }

	public static class Time {
		public static float deltaTime, timeSinceLevelLoad;
	}

	public static class Random {
		static System.Random random = new();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class PlayerPrefs {
		static Dictionary<string, float> floats = new();

		public static float GetFloat(string key, float defaultValue = 0f) => floats.GetValueOrDefault(key, defaultValue);
		public static void SetFloat(string key, float value) => floats[key] = value;
		public static void DeleteKey(string key) => floats.Remove(key);
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class AudioClip : Object { public float length; }

	// Records what it was asked to play.
	public class Animation : Behaviour {
		public List<string> played = new();
		public void Play(string animation) => played.Add(animation);
	}

	public class Animator : Behaviour {
		Dictionary<string, bool> bools = new();

		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.GetValueOrDefault(name);
	}

	// Records each clip it was asked to play, with its volume scale.
	public class AudioSource : Behaviour {
		public float volume = 1f;
		public List<(AudioClip clip, float volumeScale)> played = new();
		public void PlayOneShot(AudioClip clip, float volumeScale) => played.Add((clip, volumeScale));
	}
}

namespace UnityEngine.UI {
	public class Button : Behaviour { public bool interactable = true; }

	public class Slider : Behaviour { public float value; }

	public class Text : Behaviour { public string text; }
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		// Starts an empty scene, as the engine loads one afresh.
		public static void LoadScene(string sceneName) {
			// The scene name is ignored and the clearing is immediate; Unity finishes a load in
			// the next frame.
			GameObject.scene.Clear();
			Time.timeSinceLevelLoad = 0;
		}
	}
}

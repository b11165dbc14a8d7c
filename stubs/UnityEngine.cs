// Stands in for the Unity engine (UnityEngine, UnityEngine.SceneManagement, UnityEngine.Events): plain state,
// no rendering, physics or audio. The host calls the engine messages by name and sets the input state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Object
	{
		string nm;
		public bool destroyed;
		public virtual string name { get => nm; set => nm = value; }
		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		public static void Destroy(Object o)
		{
			if (o == null || o.destroyed)
				return;
			// Destruction takes effect at once here, removing the object and its children from
			// GameObject.all. Unity delays it until the end of the current frame, so there the
			// object still answers as alive until then.
			o.destroyed = true;
			if (o is GameObject g)
			{
				GameObject.all.Remove(g);
				foreach (Component c in g.components)
					c.destroyed = true;
				g.transform.SetParent(null);
				foreach (Transform t in g.transform.children.ToArray())
					Destroy(t.gameObject);
			}
			else if (o is Component c && c.gameObject != null)
				c.gameObject.components.Remove(c);
		}

		// components of T on active objects, in creation order
		public static T[] FindObjectsOfType<T>() where T : Object => GameObject.find<T>(true);

		// a copy of o at the root, named "<name>(Clone)": its pose, its components' fields and its children
		public static GameObject Instantiate(GameObject o)
		{
			GameObject g = copy(o);
			g.name = o.name + "(Clone)";
			return g;
		}

		static GameObject copy(GameObject o)
		{
			GameObject g = new GameObject(o.name) { activeSelf = o.activeSelf };
			g.transform.position = o.transform.position;
			g.transform.rotation = o.transform.rotation;
			// Copying starts at index 1 and skips the Transform, so a clone of an object with a
			// RectTransform gets a plain Transform, unlike Unity. MemberwiseClone is shallow, so
			// lists, events and references into the original hierarchy stay shared with the
			// original; Unity copies serialized lists and repoints such references at the clones.
			for (int i = 1; i < o.components.Count; i++)
			{
				Component c = (Component)o.components[i].MemberwiseClone();
				c.gameObject = g;
				g.components.Add(c);
			}
			foreach (Transform t in o.transform.children)
				copy(t.gameObject).transform.SetParent(g.transform);
			return g;
		}
	}

	public class GameObject : Object
	{
		// every live object; the host reads it and clears it on a scene change
		public static List<GameObject> all = new List<GameObject>();
		public List<Component> components = new List<Component>();
		public Transform transform;
		public bool activeSelf = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			all.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// Only the flag changes here; no OnEnable or OnDisable runs, as it would in Unity.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type t)
		{
			Component c = (Component)Activator.CreateInstance(t);
			c.gameObject = this;
			if (c is Transform tr)
			{
				// a RectTransform takes the place of the plain Transform
				Transform old = transform;
				tr.position = old.position;
				tr.rotation = old.rotation;
				tr.SetParent(old.parent);
				old.SetParent(null);
				foreach (Transform ch in old.children.ToArray())
					ch.SetParent(tr);
				components[0] = transform = tr;
			}
			else
				components.Add(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t)
					return t;
			return default;
		}

		public T[] GetComponents<T>()
		{
			List<T> l = new List<T>();
			foreach (Component c in components)
				if (c is T t)
					l.Add(t);
			return l.ToArray();
		}

		// this object then its children depth-first, active objects only (as the engine does)
		public T[] GetComponentsInChildren<T>()
		{
			List<T> l = new List<T>();
			if (activeInHierarchy)
				collect(l);
			return l.ToArray();
		}

		void collect<T>(List<T> l)
		{
			l.AddRange(GetComponents<T>());
			foreach (Transform t in transform.children)
				if (t.gameObject.activeSelf)
					t.gameObject.collect(l);
		}

		/// <summary>
		/// Only components are gathered, so asking for GameObject yields an empty array, whereas
		/// Unity's FindObjectsOfType and FindObjectsOfTypeAll return the GameObjects themselves.
		/// </summary>
		internal static T[] find<T>(bool activeonly)
		{
			List<T> l = new List<T>();
			foreach (GameObject g in all)
				if (!g.destroyed && (!activeonly || g.activeInHierarchy))
					l.AddRange(g.GetComponents<T>());
			return l.ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject?.transform;
		public override string name { get => gameObject?.name; set { if (gameObject != null) gameObject.name = value; } }
		public T GetComponent<T>() => gameObject != null ? gameObject.GetComponent<T>() : default;
		public T[] GetComponentsInChildren<T>() => gameObject != null ? gameObject.GetComponentsInChildren<T>() : new T[0];
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Coroutine
	{
	}

	public class MonoBehaviour : Behaviour
	{
		// running coroutines; the host steps them once a frame (stepcoroutines)
		public static List<IEnumerator> coroutines = new List<IEnumerator>();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
				coroutines.Add(routine);
			return new Coroutine();
		}

		/// <summary>
		/// Each call advances every coroutine by one step whatever it yielded, and the static list
		/// keeps a coroutine running after its MonoBehaviour is destroyed or deactivated. Unity
		/// honours yield instructions such as WaitForSeconds and stops those coroutines.
		/// </summary>
		public static void stepcoroutines()
		{
			foreach (IEnumerator e in coroutines.ToArray())
				if (!e.MoveNext())
					coroutines.Remove(e);
		}
	}

	public class Transform : Component
	{
		Transform par;
		public List<Transform> children = new List<Transform>();
		/// <summary>
		/// This is a plain field: moving a parent leaves its children where they are and SetParent
		/// changes no pose, whereas Unity's position is world space derived through the parent
		/// chain.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent => par;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public void SetParent(Transform p)
		{
			par?.children.Remove(this);
			par = p;
			p?.children.Add(this);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		public void Rotate(Vector3 eulers) => Rotate(eulers.x, eulers.y, eulers.z);
	}

	public class RectTransform : Transform
	{
		public Rect rect;
	}

	public class Camera : Behaviour
	{
		public static Camera main;
	}

	public class Collider : Component
	{
	}

	public class Renderer : Component
	{
		Material mat;
		public Material material => mat ??= new Material();
	}

	public class Material : Object
	{
		public Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Color GetColor(string name) => colors.TryGetValue(name, out Color c) ? c : new Color(1f, 1f, 1f, 1f);
		public void SetColor(string name, Color c) => colors[name] = c;
		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
	}

	public class Mesh : Object
	{
		public List<Vector3> vertices = new List<Vector3>(), normals = new List<Vector3>();
		public List<int> triangles = new List<int>();

		public void GetVertices(List<Vector3> v)
		{
			v.Clear();
			v.AddRange(vertices);
		}

		public void SetVertices(List<Vector3> v) => vertices = new List<Vector3>(v);
		public void SetNormals(List<Vector3> n) => normals = new List<Vector3>(n);
		/// <summary>
		/// The submesh index is ignored, as this stub keeps a single triangle list, while Unity
		/// sets the triangles of the given submesh.
		/// </summary>
		public void SetTriangles(List<int> t, int submesh) => triangles = new List<int>(t);
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		/// <summary>
		/// Unity's mesh getter hands each filter its own copy of the shared mesh on first use; here
		/// mesh and sharedMesh reach the same object.
		/// </summary>
		public Mesh mesh { get => sharedMesh; set => sharedMesh = value; }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Color32[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color32[width * height];
		}

		public void SetPixels32(Color32[] colors) => Array.Copy(colors, pixels, Math.Min(colors.Length, pixels.Length));
		public void Apply() { }
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		public Rect rect;
		public Vector2 pivot;
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect, pivot = pivot };
	}

	public class Collision
	{
		public GameObject gameObject;
		public Collision(GameObject g) => gameObject = g;
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		static byte tob(float f) => (byte)Math.Round(Math.Clamp(f, 0f, 1f) * 255f);
		public static implicit operator Color32(Color c) => new Color32(tob(c.r), tob(c.g), tob(c.b), tob(c.a));
		public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0f) { }
		public static Vector3 zero => new Vector3(0f, 0f, 0f);
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public static Vector3 operator *(float f, Vector3 a) => a * f;
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		// the engine's order: z, then x, then y
		public static Quaternion Euler(float x, float y, float z)
		{
			float r = MathF.PI / 360f;
			return new Quaternion(0f, MathF.Sin(y * r), 0f, MathF.Cos(y * r)) * new Quaternion(MathF.Sin(x * r), 0f, 0f, MathF.Cos(x * r)) * new Quaternion(0f, 0f, MathF.Sin(z * r), MathF.Cos(z * r));
		}

		// degrees, each in 0..360
		public Vector3 eulerAngles
		{
			get
			{
				float sx = 2f * (w * x - y * z), m10 = 2f * (x * y + w * z), m11 = 1f - 2f * (x * x + z * z), ey, ez = 0f;
				float ex = MathF.Atan2(sx, MathF.Sqrt(m10 * m10 + m11 * m11));
				if (MathF.Abs(sx) < 0.99999f)
				{
					ey = MathF.Atan2(2f * (x * z + w * y), 1f - 2f * (x * x + y * y));
					ez = MathF.Atan2(m10, m11);
				}
				else
					ey = MathF.Atan2(-2f * (x * z - w * y), 1f - 2f * (y * y + z * z));
				return new Vector3(deg(ex), deg(ey), deg(ez));
			}
		}

		static float deg(float a)
		{
			float d = a * 180f / MathF.PI % 360f;
			return d < 0f ? d + 360f : d;
		}
	}

	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, Delete, UpArrow, DownArrow, RightArrow, LeftArrow,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		LeftShift, RightShift, LeftControl, RightControl, Mouse0, Mouse1, Mouse2
	}

	public enum TextAnchor
	{
		UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight
	}

	// input state that the host sets each frame
	public static class Input
	{
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static bool[] mousebuttons = new bool[3];
		public static Vector3 mousePosition;
		public static bool GetKey(KeyCode key) => keys.Contains(key);
		public static bool GetMouseButton(int button) => mousebuttons[button];
	}

	public static class Screen
	{
		public static int width = 1920, height = 1080;
		public static bool fullScreen;
	}

	public static class Physics
	{
		public static bool autoSimulation = true;
	}

	public static class Time
	{
		public static float deltaTime = 0.02f, fixedDeltaTime = 0.02f, unscaledDeltaTime = 0.02f, time;
	}

	public static class Random
	{
		public static System.Random rng = new System.Random();
		public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)rng.NextDouble() * (maxInclusive - minInclusive);
		public static int Range(int minInclusive, int maxExclusive) => maxExclusive > minInclusive ? rng.Next(minInclusive, maxExclusive) : minInclusive;
	}

	public static class Debug
	{
		public static bool isDebugBuild = true;
		public static void Log(object message) => Console.Out.WriteLine(message);
		public static void LogError(object message) => Console.Error.WriteLine(message);
	}

	public static class Application
	{
		public static string lasturl, version = "1.0";
		public static string streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

		public static void OpenURL(string url)
		{
			lasturl = url;
			Console.Out.WriteLine("OpenURL: " + url);
		}
	}

	public static class Resources
	{
		// components of T on every live object, active or not
		public static T[] FindObjectsOfTypeAll<T>() where T : Object => GameObject.find<T>(false);
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI
	{
		// texts drawn this frame; the host shows them and clears the list
		public static List<string> labels = new List<string>();
		public static void Label(Rect position, string text, GUIStyle style) => labels.Add(text);
	}

	public class TextAreaAttribute : Attribute
	{
		public TextAreaAttribute(int minLines, int maxLines) { }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// scene the host must load next, -1 when none
		public static int requested = -1;

		public static void LoadScene(int sceneBuildIndex)
		{
			requested = sceneBuildIndex;
			Debug.Log("LoadScene " + sceneBuildIndex);
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent
	{
		List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) => calls.Add(call);
		public void RemoveListener(UnityAction call) => calls.Remove(call);

		public void Invoke()
		{
			foreach (UnityAction c in calls.ToArray())
				c();
		}
	}

	public class UnityEvent<T0>
	{
		List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) => calls.Add(call);
		public void RemoveListener(UnityAction<T0> call) => calls.Remove(call);

		public void Invoke(T0 arg0)
		{
			foreach (UnityAction<T0> c in calls.ToArray())
				c(arg0);
		}
	}
}

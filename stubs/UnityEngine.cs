// Stand-in for the Unity engine, which is not rebuilt: only the members this project calls, and a plain frame loop.
using System.Collections;
using System.Reflection;
using StbImageSharp;

namespace UnityEngine {
	public class HideInInspector : Attribute { }
	public class SerializeField : Attribute { }
	public record struct Vector2(float x, float y);
	public record struct Rect(float x, float y, float width, float height);
	public record struct Color32(byte r, byte g, byte b, byte a);
	public record WaitForSeconds(float seconds);

	public record Sprite(Texture2D texture, Rect rect) {
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) => new(texture, rect);
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class Object {
		/// <summary>
		/// The object leaves the scene at once here, while Unity delays destruction until after the
		/// current Update loop.
		/// </summary>
		public static void Destroy(GameObject obj) => Engine.scene.Remove(obj);
	}

	public class Component : Object {
		public GameObject gameObject;
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine(IEnumerator routine) => Engine.Step(routine);
	}

	public class TextMesh : Component {
		public string text;
	}

	public class GameObject {
		public string name, tag;
		internal List<Component> components = new();

		public GameObject(string name) {
			this.name = name;
			Engine.scene.Add(this);
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new() {
			T component = new() { gameObject = this };
			components.Add(component);
			Engine.Call(component, "Awake");
			// Start runs right after Awake in this stub; Unity defers Start until just before the
			// component's first Update.
			Engine.Call(component, "Start");
			return component;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.scene.Where(o => o.tag == tag).ToArray();
	}

	public class Texture2D {
		public int width, height;
		Color32[] pixels;

		public Texture2D(int width, int height) => Resize(width, height);

		public Color32[] GetPixels32() => pixels;

		public void SetPixels32(Color32[] colors) => pixels = colors;

		public void Resize(int width, int height) {
			this.width = width;
			this.height = height;
			pixels = new Color32[width * height];
		}

		public void Apply() { }
	}

	public class WWW : IDisposable {
		public Texture2D texture;
		HttpClient client = new();

		public WWW(string url) {
			Uri uri = new(url);
			// The stub fetches and decodes the image inside the constructor and blocks until done,
			// while Unity's WWW loads in the background.
			byte[] bytes = uri.IsFile ? File.ReadAllBytes(uri.LocalPath) : client.GetByteArrayAsync(uri).Result;
			StbImage.stbi_set_flip_vertically_on_load(1);
			ImageResult image = ImageResult.FromMemory(bytes, ColorComponents.RedGreenBlueAlpha);
			texture = new Texture2D(image.Width, image.Height);
			texture.SetPixels32(image.Data.Chunk(4).Select(p => new Color32(p[0], p[1], p[2], p[3])).ToArray());
		}

		public void Dispose() => client.Dispose();
	}

	/// <summary>
	/// The engine's loop: the scene's objects, and coroutines keyed to the time they are due.
	/// </summary>
	public static class Engine {
		internal static List<GameObject> scene = new();
		internal static Dictionary<IEnumerator, float> routines = new();
		internal static string activeScene;
		static float time;

		internal static void Call(object target, string method) =>
			target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, null);

		internal static void Step(IEnumerator routine) {
			if (routine.MoveNext()) routines[routine] = routine.Current is WaitForSeconds wait ? time + wait.seconds : time;
		}

		public static void Frame(float seconds) {
			time += seconds;
			List<IEnumerator> due = routines.Where(r => r.Value <= time).Select(r => r.Key).ToList();
			foreach (MonoBehaviour behaviour in scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList()) Call(behaviour, "Update");
			foreach (IEnumerator routine in due) if (routines.Remove(routine)) Step(routine);
		}
	}
}

namespace UnityEngine.SceneManagement {
	public record struct Scene(string name);

	public static class SceneManager {
		public static void LoadScene(string name) {
			// Objects and coroutines are dropped at once here, while Unity's LoadScene completes
			// in the next frame.
			Engine.scene.Clear();
			Engine.routines.Clear();
			Engine.activeScene = name;
		}

		public static Scene GetActiveScene() => new(Engine.activeScene);
	}
}

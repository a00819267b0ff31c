// Stand-in for the Unity engine, which can't be had here: its values, components and services, with
// only the members that the game's scripts use. Nothing is rendered or heard; the host sets the input.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public static Vector2 zero => new Vector2(0, 0);

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			t = System.Math.Clamp(t, 0f, 1f);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public static implicit operator Vector2 (Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Quaternion {
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Color {
		public float r, g, b, a;
		public static Color white => new Color { r = 1, g = 1, b = 1, a = 1 };
	}

	public class Texture : Object {
	}

	public class Camera : Behaviour {
		public static Camera main => Host.objects.Where(o => o.tag == "MainCamera").Select(o => o.transform.GetComponent<Camera>()).FirstOrDefault(c => c != null);
	}

	public class Collider2D : Behaviour {
	}

	public class AudioSource : Behaviour {
		public float volume = 1;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// Play only sets a flag: isPlaying stays true until Stop, whereas in Unity it also turns
		/// false when the clip ends.
		/// </summary>
		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}

	public class GUIText : Behaviour {
		public string text;
		public int fontSize;
	}

	public class GUITexture : Behaviour {
		public Texture texture;
		public Rect pixelInset;

		// The pixelInset is placed at the object's position, whose x and y are fractions of the screen.
		public bool HitTest (Vector2 screenPosition) {
			float left = transform.position.x * Screen.width + pixelInset.x;
			float bottom = transform.position.y * Screen.height + pixelInset.y;
			return screenPosition.x >= left && screenPosition.x < left + pixelInset.width
				&& screenPosition.y >= bottom && screenPosition.y < bottom + pixelInset.height;
		}
	}

	public enum RuntimePlatform { WindowsEditor, Android, IPhonePlayer }

	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		static bool held, wasHeld;
		static Touch? touch;

		public static Vector3 mousePosition { get; private set; }
		public static int touchCount => touch.HasValue ? 1 : 0;

		/// <summary>
		/// The index is ignored and the single touch comes back for any index, whereas Unity gives
		/// the touch at that index.
		/// </summary>
		public static Touch GetTouch (int index) => touch.Value;
		/// <summary>
		/// The button number is ignored, so all three queries report the one button the host sets,
		/// whereas Unity tracks each button separately.
		/// </summary>
		public static bool GetMouseButton (int button) => held;
		public static bool GetMouseButtonDown (int button) => held && !wasHeld;
		public static bool GetMouseButtonUp (int button) => wasHeld && !held;

		// Host: the mouse from the coming frame on.
		public static void SetMouse (Vector3 position, bool button) {
			mousePosition = position;
			held = button;
		}

		// Host: the first touch for the coming frame.
		public static void SetTouch (Vector2 position, TouchPhase phase) {
			touch = new Touch { position = position, phase = phase };
		}

		internal static void EndFrame () {
			wasHeld = held;
			touch = null;
		}
	}

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
		public static string loadedLevelName;

		// Scenes are not part of the project: the new one is empty.
		public static void LoadLevel (string name) {
			loadedLevelName = name;
			Host.doomed.AddRange(Host.objects);
		}
	}

	public static class Screen {
		/// <summary>
		/// These are plain fields that the host and the tests set, whereas Unity's are read-only
		/// and give the real display size.
		/// </summary>
		public static int width = 1280, height = 720;
	}

	public static class Time {
		public static float timeScale = 1, deltaTime;
	}

	public static class PlayerPrefs {
		public static string path = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "PlayerPrefs.json");

		static Dictionary<string, string> Read () {
			return File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
		}

		static void Write (string key, string value) {
			var values = Read();
			values[key] = value;
			File.WriteAllText(path, JsonSerializer.Serialize(values));
		}

		public static string GetString (string key) => Read().TryGetValue(key, out var value) ? value : "";
		public static int GetInt (string key) => int.TryParse(GetString(key), out var value) ? value : 0;
		public static void SetString (string key, string value) => Write(key, value);
		public static void SetInt (string key, int value) => Write(key, value.ToString());
	}

	public static class Resources {
		// Prefabs are not part of the project: each is a blank placeholder, named after its path.
		public static Object Load (string path) => new GameObject(path, false);
	}

	public static class Debug {
		public static void Log (object message) {
			System.Console.WriteLine(message);
		}
	}

	public sealed class ExecuteInEditMode : System.Attribute {
	}

	public class GUIStyleState {
		public Color textColor;
	}

	public class GUIStyle {
		public int fontSize;
		public bool wordWrap;
		public GUIStyleState normal = new GUIStyleState();
	}

	/// <summary>
	/// Draws nothing: it keeps what was drawn last, for the host to read.
	/// </summary>
	public static class GUI {
		public static Texture texture;
		public static Rect textureRect;
		public static string label;
		public static GUIStyle labelStyle;
		public static bool labelInScrollView;
		static int scrollViews;

		public static void DrawTexture (Rect position, Texture image) {
			textureRect = position;
			texture = image;
		}

		/// <summary>
		/// The scroll position comes back unchanged, whereas Unity returns it moved by the user's
		/// input.
		/// </summary>
		public static Vector2 BeginScrollView (Rect position, Vector2 scrollPosition, Rect viewRect) {
			scrollViews++;
			return scrollPosition;
		}

		public static void Label (Rect position, string text, GUIStyle style) {
			label = text;
			labelStyle = style;
			labelInScrollView = scrollViews > 0;
		}

		public static void EndScrollView () {
			scrollViews--;
		}
	}
}

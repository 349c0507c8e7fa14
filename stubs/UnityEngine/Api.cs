// The engine's stand-in, not Unity: prefs, application, time, input, log, random, downloads,
// textures and the UI and event types that the game's scripts call. There is no renderer.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine {

	/// <summary>
	/// Keeps int, float and string values in PlayerPrefs.txt under persistentDataPath.
	/// </summary>
	public static class PlayerPrefs {
		static string file;
		static Dictionary<string, object> prefs;

		static Dictionary<string, object> Prefs {
			get {
				var path = Application.dataPath + "/PlayerPrefs.txt";
				if (path != file) {
					file = path;
					Directory.CreateDirectory (Application.dataPath);
					prefs = new Dictionary<string, object> ();
					if (File.Exists (file))
						foreach (var part in File.ReadAllLines (file).Select (line => line.Split ('\t')))
							prefs[part[0]] = part[1] switch {
								"Int32" => int.Parse (part[2], CultureInfo.InvariantCulture),
								"Single" => float.Parse (part[2], CultureInfo.InvariantCulture),
								_ => (object) part[2]
							};
				}
				return prefs;
			}
		}

		static void Set (string key, object value) {
			Prefs[key] = value;
			File.WriteAllLines (file, prefs.Select (p => p.Key + "\t" + p.Value.GetType ().Name + "\t" + Convert.ToString (p.Value, CultureInfo.InvariantCulture)));
		}

		static T Get<T> (string key, T defaultValue) => Prefs.TryGetValue (key, out var value) && value is T found ? found : defaultValue;

		public static bool HasKey (string key) => Prefs.ContainsKey (key);
		public static int GetInt (string key, int defaultValue = 0) => Get (key, defaultValue);
		public static float GetFloat (string key, float defaultValue = 0) => Get (key, defaultValue);
		public static string GetString (string key, string defaultValue = "") => Get (key, defaultValue);
		public static void SetInt (string key, int value) => Set (key, value);
		public static void SetFloat (string key, float value) => Set (key, value);
		public static void SetString (string key, string value) => Set (key, value);
	}

	public static class Application {
		internal static string dataPath = Path.GetFullPath ("persistent");

		/// <summary>Set by Quit; the host ends the run.</summary>
		public static bool hasQuit;

		public static string persistentDataPath {
			get => Directory.CreateDirectory (dataPath).FullName;
			set => dataPath = value;
		}

		public static int loadedLevel => Engine.loaded;

		public static void LoadLevel (int index) => Engine.pending = index;

		public static void OpenURL (string url) => Console.WriteLine ("OpenURL " + url);

		public static void Quit () => hasQuit = true;
	}

	public static class Time {
		public static float timeScale = 1;
	}

	public enum KeyCode { Escape }

	public static class Input {
		/// <summary>The keys the host holds down during a frame.</summary>
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();

		/// <summary>The keys held during the frame before; Engine.Frame keeps them at its end.</summary>
		internal static HashSet<KeyCode> held = new HashSet<KeyCode> ();

		public static bool GetKeyDown (KeyCode key) => keys.Contains (key) && !held.Contains (key);
	}

	public static class Debug {
		public static void Log (object message) => Console.WriteLine (message);
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();

		public static int Range (int min, int max) => random.Next (min, max);
	}

	/// <summary>
	/// Fetches http and https with HttpClient, which honours http_proxy, and file:// from disk at
	/// once; a failed fetch leaves the text empty.
	/// </summary>
	public class WWW {
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (10) };
		readonly Task<byte[]> fetch;

		public WWW (string url) {
			try {
				fetch = url.StartsWith ("file://") ? Task.FromResult (File.ReadAllBytes (new Uri (url).LocalPath)) : client.GetByteArrayAsync (url);
			} catch (Exception) {
				fetch = Task.FromResult (new byte[0]);
			}
		}

		/// <summary>Escapes a query value as a form does, a space as '+'.</summary>
		public static string EscapeURL (string s) => System.Net.WebUtility.UrlEncode (s);

		public bool isDone => fetch.IsCompleted;

		byte[] bytes => fetch.IsCompletedSuccessfully ? fetch.Result : new byte[0];

		public string text => Encoding.UTF8.GetString (bytes);

		public Texture2D texture {
			get {
				var loaded = new Texture2D (2, 2);
				LoadImageIntoTexture (loaded);
				return loaded;
			}
		}

		public void LoadImageIntoTexture (Texture2D tex) => tex.data = bytes;
	}

	public class Texture {
	}

	/// <summary>Keeps the bytes it was loaded with; there is no renderer to decode them.</summary>
	public class Texture2D : Texture {
		internal byte[] data = new byte[0];

		public Texture2D (int width, int height) {
		}

		public byte[] EncodeToPNG () => data;
	}
}

namespace UnityEngine.UI {
	public class RawImage : MonoBehaviour {
		public Texture texture;
	}
}

namespace UnityEngine.EventSystems {
	public interface IPointerUpHandler {
		void OnPointerUp (PointerEventData eventData);
	}

	public class PointerEventData {
	}
}

// The host's part: what the engine's scene files and the player supply. It builds the menu
// (scene 0) and the fifteen levels, and plays the buttons, keys and waits typed on standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program {
	public const string GameName = "Toy Car";
	const float FrameTime = 1 / 60f;

	public static void Main () {
		Launch ();
		Engine.Frame (FrameTime);
		for (var line = ""; line != null && !Application.hasQuit; line = Console.ReadLine ()) {
			Play (line);
			Console.WriteLine ("Scene " + Application.loadedLevel + ": " + string.Join (" ", Engine.Objects.Where (o => o.activeSelf).Select (o => o.name)));
		}
	}

	public static void Launch () {
		Engine.SceneCount = 16;
		Engine.BuildScene = Build;
		Engine.Load (0);
	}

	/// <summary>
	/// One typed line: "wait S" lets S seconds of frames pass, "escape" holds Escape for a frame and
	/// releases it for the next, "up" releases the pointer, and a script's public method presses its
	/// button.
	/// </summary>
	public static void Play (string line) {
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		if (words[0] == "wait") {
			var seconds = float.Parse (words[1], CultureInfo.InvariantCulture);
			for (float time = 0; time < seconds; time += FrameTime) {
				Engine.Frame (FrameTime);
				Thread.Sleep (16);
			}
			return;
		}
		if (words[0] == "escape") {
			Input.keys.Add (KeyCode.Escape);
			Engine.Frame (FrameTime);
			Input.keys.Clear ();
		} else if (words[0] == "up")
			foreach (var handler in Engine.Scripts ().OfType<IPointerUpHandler> ())
				handler.OnPointerUp (new PointerEventData ());
		else
			Press (words[0]);
		Engine.Frame (FrameTime);
	}

	static void Press (string button) {
		var script = Engine.Scripts ().FirstOrDefault (s => s.GetType ().GetMethod (button, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null);
		if (script == null)
			Console.WriteLine ("No button " + button);
		else
			Engine.Call (script, button);
	}

	static void Build (int index) {
		if (index > 0) {
			Wire (new GameObject ("Level").AddComponent<GamePlayClss> ());
			return;
		}
		Wire (new GameObject ("Menu").AddComponent<Controllerr> ());
		new GameObject ("AdDownloader").AddComponent<AdTexturesDownloader> ();
		var ad = new GameObject ("Ad");
		ad.AddComponent<ImageAdLoader> ().thisGameName = GameName;
		ad.AddComponent<DownloadTracerSaver> ();
		new GameObject ("AdImage", ad).AddComponent<RawImage> ();
		new GameObject ("Button").AddComponent<ExampleClass> ();
	}

	/// <summary>Each public GameObject field of a script gets an object of its own, named after it.</summary>
	static void Wire (MonoBehaviour script) {
		foreach (var field in script.GetType ().GetFields ().Where (f => f.FieldType == typeof (GameObject)))
			field.SetValue (script, new GameObject (field.Name));
	}
}

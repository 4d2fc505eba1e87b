// The start: does the engine's part. Builds the board or the table scene from the scripts' public
// fields and plays typed pointer input on it, one line a command: down X Y, move X Y, up X Y, wait S.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

if (args.FirstOrDefault() == "table") Example.Table(); else Example.Board();
for (string line; (line = Console.ReadLine()) != null;) if (line.Trim() != "") Console.WriteLine(Example.Run(line));

public static class Example {
	public const float FrameTime = 0.02f;

	static GameObject Obj(string name, float x, float y, float z, Vector3? box = null) {
		var o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		if (box != null) o.AddComponent<BoxCollider>().size = box.Value;
		return o;
	}

	// Empties the scene and puts the main camera in it.
	static GameObject NewScene() {
		Engine.Clear();
		Screen.width = 1920; Screen.height = 1080;
		var cam = Obj("Main Camera", 0, 0, 0);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		return cam;
	}

	public static void Board() {
		var intro = NewScene().AddComponent<camIniSlerp>();
		intro.startMarker = Obj("Start", 6, 6, 0).transform;
		intro.endMarker = Obj("End", 0, 6, -6).transform;
		intro.target = Obj("Board", 0, 0, 0, new Vector3(10, 0.2f, 7)).transform;
		var planchette = Obj("Planchette", 0, 0.2f, 0, new Vector3(1, 0.1f, 1));
		planchette.tag = "planchette";
		planchette.AddComponent<Planchette>().puntoMira = Obj("PuntoMira", 0, 0.2f, 3).transform;
		Obj("Candle", 3.5f, 0.6f, 2, new Vector3(0.4f, 1, 0.4f)).AddComponent<drag>();
		var credits = new GameObject("Credits").AddComponent<Credits>();
		credits.customLabel = new GUIStyle(); credits.customLabel2 = new GUIStyle();
		credits.customLabel3 = new GUIStyle(); credits.customLabel4 = new GUIStyle();
		credits.textureToDisplay = new Texture2D(1, 1);
	}

	public static void Table() {
		var intro = NewScene().AddComponent<camIni>();
		intro.startMarker = Obj("Start", 0, 10, -10).transform;
		intro.endMarker = Obj("End", 0, 6, -7).transform;
		var table = Obj("Table", 0, 0, 0, new Vector3(8, 0.2f, 5));
		table.AddComponent<DragObject>();
		table.AddComponent<resizeTable>();
		intro.target = table.transform;
		Obj("Candle", 1, 0.6f, 0.5f, new Vector3(0.4f, 1, 0.4f));
	}

	// Plays one command and tells the scene as it then stands.
	public static string Run(string line) {
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		var numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : float.NaN).ToArray();
		int command = Array.IndexOf(new[] { "down", "move", "up", "wait" }, words.FirstOrDefault());
		if (command < 0 || numbers.Length != (command == 3 ? 1 : 2) || numbers.Any(float.IsNaN)) return "cannot read: " + line;
		if (command == 3) for (int i = (int)Math.Round(numbers[0] / FrameTime); i > 0; i--) Engine.Frame(FrameTime);
		else { Engine.Pointer((TouchPhase)command, numbers[0], numbers[1]); Engine.Frame(FrameTime); }
		return Time.time.ToString("F2", CultureInfo.InvariantCulture) + " s: " + string.Join(", ", Engine.Objects.Select(o => o.name + " " + o.transform.position))
			+ "; INITIALIZED " + camIniSlerp.INITIALIZED + ", showingCredits " + Credits.showingCredits;
	}
}

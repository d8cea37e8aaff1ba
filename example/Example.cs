// The start: does the Unity player's part. Builds the scene in code, runs frames, raises the gestures typed on
// standard input on the buttons' TB components, and prints what the screen shows after each command.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Static scene driver shared by Main and the tests; everything it builds lives in Engine's static
/// lists, so only one scene exists at a time and each Load replaces it.
/// </summary>
public static class Example
{
	/// <summary>
	/// Every Frame advances the engine and clock by this step, so Wait(0.2f) runs 4 frames and
	/// Wait(1) runs 20.
	/// </summary>
	public const float frameTime = 0.05f;
	/// <summary>
	/// Names of the position buttons, in the order they are parented under ButtonSet and listed in
	/// Status.
	/// </summary>
	public static readonly string[] menu = { "salah", "takbir", "ruku", "sajdah", "salam" };
	/// <summary>
	/// Seconds of frame time since the last Load; only Frame moves it.
	/// </summary>
	static float clock;

	public static void Main(string[] args)
	{
		// The sizes come from the arguments only when exactly two are given, otherwise 1024 by
		// 768; a non-number throws FormatException.
		Load(args.Length == 2 ? int.Parse(args[0]) : 1024, args.Length == 2 ? int.Parse(args[1]) : 768);
		Console.WriteLine(Status());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Removing empty entries means a blank or all-space line is skipped here, so Run
			// always gets a first word.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			// Wait and screen commands answer null, so only gestures and unknown commands print a
			// line before the status.
			string said = Run(words);
			if (said != null)
				Console.WriteLine(said);
			Console.WriteLine(Status());
		}
	}

	/// <summary>Loads the scene as the player would, in this order, and runs its first frame.</summary>
	public static void Load(int width, int height)
	{
		// Only the scene and behaviour lists are emptied; PlayerPrefs and static fields elsewhere
		// keep their values across a Load, which the purchase test relies on.
		Engine.Clear();
		clock = 0;
		// Size and orientation are set before the first Frame, so Start methods already see them.
		Screen.width = width;
		Screen.height = height;
		Screen.orientation = ScreenOrientation.LandscapeLeft;

		// Engine calls Start in the order components were added, so init starts before every
		// object below.
		Add("init", 0, 0, typeof(init));
		GameObject camera = Add("Main Camera", 0, 0, typeof(Camera), typeof(namazCamera));

		GameObject boy = Add("WesternBoy3", 0, 0, typeof(Animation), typeof(AudioSource), typeof(ClipTimeTrigger), typeof(animTrigger), typeof(CharacterShadow));
		// salah is 10 s long and the rest 2 s; each clip stops by itself at its length.
		foreach (string clip in new[] { "salah", "takbir", "ruku", "qouma", "sajdah", "jalsa", "salam" })
			boy.animation.AddClip(new AnimationClip { name = clip, length = clip == "salah" ? 10 : 2 }, clip);
		ClipTimeTrigger triggers = (ClipTimeTrigger)boy.GetComponent(typeof(ClipTimeTrigger));
		// The three arrays line up by position: takbir at 0.5 s, ruku at 0.5 s and ruku at 1.5 s,
		// each with its message name; the tests see the takbir caption appear between 0.45 and
		// 0.55 s and qouma follow ruku.
		triggers.clipName = new[] { "takbir", "ruku", "ruku" };
		triggers.triggerTime = new[] { 0.5f, 0.5f, 1.5f };
		triggers.messageName = new[] { "takbir-pause4audio", "ruku", "qouma-playclip" };
		// Having a Camera makes Engine.Frame send this object OnPreCull and OnPostRender each
		// frame.
		Add("shadowCamera", 0, 0, typeof(Camera), typeof(CharacterShadowHelper)).transform.parent = boy.transform;

		GameObject buttonSet = Add("ButtonSet", 0, 0);
		foreach (string name in menu)
			Button(name, 0, 0, camera).transform.parent = buttonSet.transform;
		// Gesture scales positions by the screen size, so at 1024 by 768 a gesture on this button
		// reports finger (71.7, 230.4).
		GameObject playStop = Button("bplaystop", 0.07f, 0.3f, camera);
		// Resources.Load gives null when no file matches, and as Texture2D keeps null for a
		// non-texture; TextureOf shows either as none.
		playStop.guiTexture.texture = Resources.Load("ui/null@2x") as Texture2D;
		buttonScript script = (buttonScript)playStop.AddComponent(typeof(buttonScript));
		script.tplay = Resources.Load("ui/null@2x") as Texture2D;
		script.tstop = Resources.Load("ui/Stop@2x") as Texture2D;
		// namazCamera compares this texture's name with collapse@2x to choose between hiding and
		// showing the menu.
		Button("collapse", 0, 0, camera).guiTexture.texture = Resources.Load("ui/collapse@2x") as Texture2D;

		// These get no TB components, so Gesture answers no button for them.
		Add("next", 0, 0, typeof(GUITexture));
		Add("previous", 0, 0, typeof(GUITexture));
		Add("text", 0, 0, typeof(GUITexture));
		GameObject highlight = Add("highlightParticles", 0, -0.9907f, typeof(Renderer));
		Add("particles1", 0, -0.9907f).transform.parent = highlight.transform;
		Add("particles2", 0, -0.9907f).transform.parent = highlight.transform;
		Add("Floor", 0, -1.55f);
		Add("Jainamaz", 0, -1.545f);
		Add("background", 0, 0, typeof(ResizeImage));
		// One frame runs every Start before the first status print or test gesture.
		Frame();
	}

	static GameObject Add(string name, float x, float y, params Type[] components)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		foreach (Type component in components)
			go.AddComponent(component);
		return go;
	}

	/// <summary>
	/// Each gesture's message targets the camera, so TBComponent.Send delivers it to namazCamera
	/// rather than to the button.
	/// </summary>
	static GameObject Button(string name, float x, float y, GameObject camera)
	{
		GameObject button = Add(name, x, y, typeof(GUITexture));
		((TBTap)button.AddComponent(typeof(TBTap))).message.target = camera;
		((TBFingerDown)button.AddComponent(typeof(TBFingerDown))).message.target = camera;
		((TBFingerUp)button.AddComponent(typeof(TBFingerUp))).message.target = camera;
		((TBLongPress)button.AddComponent(typeof(TBLongPress))).message.target = camera;
		return button;
	}

	public static void Frame()
	{
		Engine.Frame(frameTime);
		clock += frameTime;
	}

	public static void Wait(float seconds)
	{
		// Rounds to the nearest whole frame: 0.45 s gives 9 frames, and anything under 0.025 s
		// gives none.
		for (int i = (int)Math.Round(seconds / frameTime); i > 0; i--)
			Frame();
	}

	/// <summary>Runs one command; returns what to say of it, or null.</summary>
	public static string Run(string[] words)
	{
		// A missing argument throws IndexOutOfRangeException and a bad number FormatException;
		// only the command word itself is checked.
		switch (words[0])
		{
			case "wait":
				// Invariant culture, so 0.5 parses the same in every locale.
				Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
				return null;
			case "screen":
				Screen.width = int.Parse(words[1]);
				Screen.height = int.Parse(words[2]);
				// Orientation names are parsed case-sensitively; the Frame after lets scripts
				// react to the new screen.
				Screen.orientation = Enum.Parse<ScreenOrientation>(words[3]);
				Frame();
				return null;
			case "tap": case "down": case "up": case "press":
				return Gesture(words);
		}
		return "unknown command: " + words[0];
	}

	/// <summary>The gesture recognizer's part: raises the gesture at the button's place on screen.</summary>
	static string Gesture(string[] words)
	{
		GameObject button = GameObject.Find(words[1]);
		// Find returns the first object of that name; TBTap marks a button, so an object without
		// one is refused.
		if (button == null || button.GetComponent(typeof(TBTap)) == null)
			return "no button " + words[1];
		Vector2 place = new Vector2(button.transform.position.x * Screen.width, button.transform.position.y * Screen.height);
		TBComponent gesture;
		bool handled;
		string held = "";
		if (words[0] == "tap")
		{
			TBTap tap = (TBTap)button.GetComponent(typeof(TBTap));
			// The tap count defaults to 1; the tests show that a count of 2 is not handled.
			handled = tap.RaiseTap(0, place, words.Length > 2 ? int.Parse(words[2]) : 1);
			gesture = tap;
		}
		else if (words[0] == "down")
		{
			TBFingerDown down = (TBFingerDown)button.GetComponent(typeof(TBFingerDown));
			handled = down.RaiseFingerDown(0, place);
			gesture = down;
		}
		else if (words[0] == "up")
		{
			TBFingerUp up = (TBFingerUp)button.GetComponent(typeof(TBFingerUp));
			handled = up.RaiseFingerUp(0, place, float.Parse(words[2], CultureInfo.InvariantCulture));
			gesture = up;
			// Only up reports the hold time, which must be given as the third word.
			held = string.Format(CultureInfo.InvariantCulture, ", held {0} s", up.TimeHeldDown);
		}
		else
		{
			TBLongPress press = (TBLongPress)button.GetComponent(typeof(TBLongPress));
			handled = press.RaiseLongPress(0, place);
			gesture = press;
		}
		return string.Format(CultureInfo.InvariantCulture, "{0} {1}: handled {2}; finger {3} at ({4:0.#}, {5:0.#}){6}",
			words[0], words[1], handled, gesture.FingerIndex, gesture.FingerPos.x, gesture.FingerPos.y, held);
	}

	public static string Status()
	{
		GameObject boy = GameObject.Find("WesternBoy3");
		// The indexer gives null when currentAnim names no clip, as with the empty name after a
		// clip ends, and then no time is printed.
		AnimationState clip = boy.animation[buttonScript.currentAnim];
		Func<string, string> shown = name => GameObject.Find(name).guiTexture.enabled ? "shown" : "hidden";
		return string.Format(CultureInfo.InvariantCulture,
			"t {0:0.00} | anim '{1}'{17} | menu {2} | play/stop {3} | next {4}, previous {5} | {6} | ButtonSet x {7:0.###} | bplaystop y {8:0.###} | caption {9} | audio {10} | y boy {11:0.###} Floor {12:0.###} Jainamaz {13:0.###} | highlight {14} | background x {15:0.####} | shadow frames {16}",
			clock, buttonScript.currentAnim, string.Join(" ", menu.Select(TextureOf)), TextureOf("bplaystop"),
			shown("next"), shown("previous"), TextureOf("collapse"),
			GameObject.Find("ButtonSet").transform.position.x, GameObject.Find("bplaystop").transform.position.y,
			TextureOf("text"), boy.audio.isPlaying ? boy.audio.clip.name : "none",
			boy.transform.position.y, GameObject.Find("Floor").transform.position.y, GameObject.Find("Jainamaz").transform.position.y,
			GameObject.Find("particles1").active ? "on" : "off", GameObject.Find("background").transform.localScale.x,
			((CharacterShadow)boy.GetComponent(typeof(CharacterShadow))).framesRendered,
			clip != null ? string.Format(CultureInfo.InvariantCulture, " at {0:0.00} s", clip.time) : "");
	}

	public static string TextureOf(string name)
	{
		Texture texture = GameObject.Find(name).guiTexture.texture;
		// Texture's bool conversion is false for null, so a button without a texture reads none.
		return texture ? texture.name : "none";
	}
}

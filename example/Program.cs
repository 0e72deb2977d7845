/*
 * Drives the game from standard input. Start registers the Menu and gameplay scene builders in
 * build order and loads the first scene. Do then turns each typed line into one of these, and
 * follows it with one frame: a held key, a slider value, a trigger contact, a run of frames, a
 * printout of the scene, or a message sent to a named active object. Menu and Gameplay build each
 * scene by creating objects, assigning them to script fields and switching off the ones that start
 * hidden. A line that fails is reported on the console and reading goes on.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part: builds the two scenes as the inspector would wire them, runs frames and turns
/// typed lines from standard input into button presses, keys, slider moves and contacts.
/// </summary>
public static class Game {
	/// <summary>
	/// Seconds per frame, for the frame after each line and for wait; wait 1 therefore runs about
	/// 50 frames, plus the trailing one.
	/// </summary>
	public const float step = 0.02f;

	public static void Main()
	{
		Start();
		string line;
		// Stops at end of input or once Application.Quit has set ended; ended is tested first, so
		// no further line is read after a quit.
		while (!Application.ended && (line = Console.ReadLine()) != null)
			Do(line);
	}

	// Registers the scenes in build order and loads the first, as Unity does at launch.
	public static void Start()
	{
		// Cleared so that calling Start again, as the tests do, does not append duplicate scenes;
		// index 0 must be Menu and 1 gameplay, since LoadLevel(int) indexes this list.
		Application.levels.Clear();
		Application.levels.Add(("Menu", Menu));
		Application.levels.Add(("gameplay", Gameplay));
		Application.LoadLevel(0);
		// This first frame runs Start and one Update for the new scripts before any line is read.
		Application.Frame(step);
	}

	// One typed line, then one frame.
	public static void Do(string line)
	{
		// Empty entries are dropped, so extra spaces are harmless, but no argument can contain a
		// space; an empty line reaches the default branch and fails on w[0].
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (w.FirstOrDefault()) {
			case "key":
				// Frame clears held keys at its end, so the key is seen only by the Update of the
				// frame at the end of Do.
				Input.held.Add(Enum.Parse<KeyCode>(w[1]));
				break;
			case "slide":
				// The invariant culture makes "0.25" parse with a dot in any locale; scripts see
				// the new value in the following frame.
				Find(w[1]).GetComponent<Slider>().value = float.Parse(w[2], CultureInfo.InvariantCulture);
				break;
			case "touch":
			case "leave":
				// Each contact gets a fresh object kept out of the scene, tagged with the third
				// word, so Find cannot reach it and its scripts never run; every script on the
				// named object gets the call with its new Collider.
				var other = Apart("contact");
				other.tag = w[2];
				Find(w[1]).SendMessage(w[0] == "touch" ? "OnTriggerEnter" : "OnTriggerExit", other.AddComponent<Collider>());
				break;
			case "wait":
				// "wait 70" runs about 70 / 0.02 = 3500 frames; a zero or negative time runs none
				// here, and while timeScale is 0 each frame has a deltaTime of 0.
				for (float t = float.Parse(w[1], CultureInfo.InvariantCulture); t > 0; t -= step)
					Application.Frame(step);
				break;
			case "look":
				Look();
				break;
			default:
				// Object name, method name, optional string argument; a method with no parameter
				// gets no argument, and a method no script has is logged as an error.
				Find(w[0]).SendMessage(w[1], w.Length > 2 ? w[2] : null);
				break;
			}
			// An exception skips this frame, so a failed line advances no time.
			Application.Frame(step);
		} catch (Exception e) {
			Console.WriteLine("can't use '" + line + "': " + e.Message);
		}
	}

	static GameObject Find(string name)
	{
		// GameObject.Find matches only active objects in the loaded scene; throwing lets Do report
		// the name.
		return GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);
	}

	static void Look()
	{
		Console.WriteLine("scene " + Application.levels[Application.loadedLevel].name);
		foreach (var o in Application.scene.Where(o => o.activeSelf)) {
			// Values are compared as printed with one decimal, so anything that rounds to "(0, 0,
			// 0)" is left out.
			string s = "  " + o.name, zero = new Vector3().ToString();
			if (o.transform.position.ToString() != zero)
				s += " at " + o.transform.position;
			if (o.transform.rotation.eulerAngles.ToString() != zero)
				s += " turned " + o.transform.rotation.eulerAngles;
			if (o.GetComponent<Text>())
				s += " \"" + o.GetComponent<Text>().text + "\"";
			if (o.GetComponent<Slider>())
				s += " value " + o.GetComponent<Slider>().value;
			Console.WriteLine(s);
		}
		Console.WriteLine("timeScale " + Time.timeScale + ", volume " + AudioListener.volume);
		// Prefs print in key order, as the dictionary is sorted.
		Console.WriteLine("prefs " + string.Join(", ", PlayerPrefs.saved.Select(p => p.Key + "=" + p.Value)));
	}

	/// <summary>
	/// An inactive object cannot be found by name, and its scripts neither start nor update until
	/// it is switched on.
	/// </summary>
	static GameObject Obj(string name, bool active = true)
	{
		var o = new GameObject(name);
		o.SetActive(active);
		return o;
	}

	static GameObject At(string name, float x, float y, float z)
	{
		var o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	// Kept out of the loaded scene, as a prefab or the other side of a contact is.
	static GameObject Apart(string name)
	{
		// The constructor always adds to the scene; a copy made by Object.Instantiate lands in the
		// scene, as the spawned car does.
		var o = new GameObject(name);
		Application.scene.Remove(o);
		return o;
	}

	static GameObject Car(string name, bool active)
	{
		var o = Obj(name, active);
		// The garage test expects these cars to turn about 30 degrees a second.
		o.AddComponent<Spinner>().speed = 30;
		return o;
	}

	static void Menu()
	{
		new GameObject("GoogleAnalytics").AddComponent<GoogleAnalytics>();
		var m = Obj("menumanager").AddComponent<menumanager>();
		m.menupanel = Obj("menupanel");
		m.settingpanel = Obj("settingpanel", false);
		m.escapepanel = Obj("escapepanel", false);
		m.loadingpanel = Obj("loadingpanel", false);
		m.enviromentpanel = Obj("enviromentpanel", false);
		var c = Obj("carselector", false).AddComponent<carselector>();
		m.cars = c.gameObject;
		c.compact = Car("compact", true);
		c.hybrid = Car("hybrid", false);
		c.pikup = Car("pikup", false);
		c.pickup = Car("pickup", false);
		c.buy = Obj("buy");
		c.carpricetext = Obj("carpricetext").AddComponent<Text>();
		c.Totalcash = Obj("Totalcash", false).AddComponent<Text>();
		c.Totalcash1 = Obj("Totalcash1", false).AddComponent<Text>();
		c.Totalcash2 = Obj("Totalcash2", false).AddComponent<Text>();
		c.hybirdpanel = Obj("hybirdpanel", false);
		c.pickpanel = Obj("pickpanel", false);
		c.jeeppanel = Obj("jeeppanel", false);
		c.lockedbtn = Obj("lockedbtn", false);
		// Prices follow the car order compact, hybrid, pikup, pickup, which the garage tests read
		// as 0, 300, 400 and 500.
		c.carprices = new[] { "0", "300", "400", "500" };
		Obj("envselection").AddComponent<envselection>().Rings = Obj("Rings", false);
		var s = Obj("slidercontrol").AddComponent<slidercontrol>();
		// The music slider's volume lands on this AudioSource in the slider test.
		s.gameObject.AddComponent<AudioSource>();
		s.slider = Obj("slider").AddComponent<Slider>();
		s.soundSlider = Obj("soundSlider").AddComponent<Slider>();
	}

	static void Gameplay()
	{
		new GameObject("GoogleAnalytics").AddComponent<GoogleAnalytics>();
		var g = Obj("gamemanager").AddComponent<gamemanager>();
		g.gamepanel = Obj("gamepanel");
		g.pausepanel = Obj("pausepanel", false);
		g.gameoverpanel = Obj("gameoverpanel", false);
		g.levelcompletepanel = Obj("levelcompletepanel", false);
		g.timertext = Obj("timertext").AddComponent<Text>();
		g.scoretext = Obj("scoretext").AddComponent<Text>();
		g.highscoretext = Obj("highscoretext").AddComponent<Text>();
		g.circle = At("circle", 30, 0, 40);
		g.chechpoint = At("chechpoint", -40, 0, 60);
		g.startpoint = At("startpoint", 0, 0, -50);
		g.startpoint.transform.rotation = Quaternion.Euler(0, 90, 0);
		g.Arrow = At("Arrow", 0, 2, 0);
		// With the arrow at (0, 2, 0), LookAt toward (10, 2, 0) gives atan2(10, 0) = 90 degrees of
		// yaw and no pitch.
		g.Arrow.AddComponent<lookat>().target = g.chechpoint.transform;
		g.Arrow1 = At("Arrow1", 0, 2, 0);
		g.Arrow1.AddComponent<AimAtTarget>().target = g.circle.transform;
		g.compact = Apart("compact");
		g.hybrid = Apart("hybrid");
		g.pikup = Apart("pikup");
		g.pickup = Apart("pickup");
		// Instantiate clones components, so each spawned car carries its own gameover, which a
		// touch line reaches as "name(Clone)".
		foreach (var car in new[] { g.compact, g.hybrid, g.pikup, g.pickup })
			car.AddComponent<gameover>();
		Obj("detect").AddComponent<detect>().SideCamera = Obj("SideCamera", false);
	}
}

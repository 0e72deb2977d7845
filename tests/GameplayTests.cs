/*
 * Tests the gameplay scene through Game.Do lines, starting from the menu as a player would: mode
 * buttons, the spawned car, the countdown, score and best, pause, game over on terrain, the side
 * camera, the arrows, restart and store links. Printed ad and link lines are caught by redirecting
 * Console to a StringWriter just before the step under test. Checks read texts and find objects by
 * name, so a found object is an active one.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each test starts from a first launch of the example's Menu scene.
public class GameplayTests {
	/// <summary>
	/// xUnit builds a new instance for each test, so every Fact begins with cleared prefs and the
	/// Menu scene loaded; other static fields, such as the scripts' own, are not reset here.
	/// </summary>
	public GameplayTests()
	{
		PlayerPrefs.DeleteAll();
		Game.Start();
	}

	[Fact]
	public void Each_mode_button_loads_gameplay_set_up_for_that_mode_with_an_ad()
	{
		// Each case gives the button word, the mode value expected afterwards and the markers
		// expected active in gameplay.
		foreach (var (press, mode, shown) in new[] { ("free", 0, new string[0]), ("circle", 1, new[] { "circle", "Arrow1" }), ("check", 2, new[] { "chechpoint", "Arrow" }) }) {
			// Relaunched for each case because the previous case left gameplay loaded.
			Game.Start();
			var menu = GameObject.Find("menumanager").GetComponent<menumanager>();
			var output = new StringWriter();
			Console.SetOut(output);
			Game.Do("menumanager drive");
			Game.Do("menumanager " + press);
			Assert.Equal((mode, "loadingpanel", 1), (menumanager.mode, menu.panel, Application.loadedLevel));
			// Find results convert to bool, so this keeps only active names, in listed order.
			Assert.Equal(shown, new[] { "circle", "Arrow1", "chechpoint", "Arrow" }.Where(n => GameObject.Find(n)));
			Assert.Contains("AdMob: interstitial shown", output.ToString());
		}
	}

	[Fact]
	public void The_picked_car_is_spawned_at_the_start_point()
	{
		foreach (var car in new[] { "pikup", "pickup" }) {
			Game.Start();
			Game.Do("menumanager garage");
			Game.Do("carselector load" + car);
			Game.Do("menumanager free");
			var start = GameObject.Find("startpoint").transform;
			// Single checks that exactly one clone exists; the prefabs were kept out of the scene
			// and carry no "(Clone)" suffix.
			var spawned = Application.scene.Single(o => o.name.EndsWith("(Clone)"));
			Assert.Equal((car + "(Clone)", start.position, start.rotation), (spawned.name, spawned.transform.position, spawned.transform.rotation));
		}
	}

	[Fact]
	public void The_countdown_shows_minutes_and_seconds_and_ends_in_game_over_with_an_ad()
	{
		Game.Do("menumanager free");
		// 3:20 is 200 seconds; after about 3500 frames of 0.02 s, 130 seconds remain, shown as
		// 2:10.
		Assert.Equal("3:20", GameObject.Find("timertext").GetComponent<Text>().text);
		Game.Do("wait 70");
		Assert.Equal("2:10", GameObject.Find("timertext").GetComponent<Text>().text);
		var output = new StringWriter();
		Console.SetOut(output);
		Game.Do("wait 130");
		Assert.True(GameObject.Find("gameoverpanel"));
		Assert.False(GameObject.Find("gamepanel"));
		Assert.Equal(0, Time.timeScale);
		// Exactly one ad line, even though frames keep running after time is up.
		Assert.Single(output.ToString().Split('\n'), "AdMob: interstitial shown");
	}

	[Fact]
	public void Score_and_best_are_shown_and_the_best_is_saved_as_points()
	{
		PlayerPrefs.SetInt("highscore", 100);
		Game.Do("menumanager free");
		Assert.Equal(("   0", "    100"), (GameObject.Find("scoretext").GetComponent<Text>().text, GameObject.Find("highscoretext").GetComponent<Text>().text));
		// The score is a static field, set directly so the next frames show it.
		gamemanager.score = 150;
		Game.Do("wait 0.1");
		// The best follows the score once it is higher and is saved under highscore, so 150
		// replaces 100.
		Assert.Equal(("   150", "    150", 150), (GameObject.Find("scoretext").GetComponent<Text>().text, GameObject.Find("highscoretext").GetComponent<Text>().text, PlayerPrefs.GetInt("highscore")));
	}

	[Fact]
	public void Pause_freezes_the_timer_with_an_ad_and_resume_goes_on()
	{
		Game.Do("menumanager free");
		var output = new StringWriter();
		Console.SetOut(output);
		Game.Do("gamemanager pause");
		Game.Do("wait 10");
		// While paused, timeScale is 0, so every frame's deltaTime is 0 and ten seconds of waiting
		// leave 3:20.
		Assert.Equal(("3:20", 0f, 0f), (GameObject.Find("timertext").GetComponent<Text>().text, Time.timeScale, AudioListener.volume));
		Assert.True(GameObject.Find("pausepanel"));
		Assert.Contains("AdMob: interstitial shown", output.ToString());
		Game.Do("gamemanager resume");
		Game.Do("wait 10");
		Assert.Equal(("3:10", 1f), (GameObject.Find("timertext").GetComponent<Text>().text, Time.timeScale));
		Assert.True(GameObject.Find("gamepanel"));
	}

	[Fact]
	public void Touching_terrain_ends_the_game_with_one_ad_however_long_it_stays()
	{
		// Set explicitly because carselected is static and survives from other tests; 1 spawns the
		// compact.
		carselector.carselected = 1;
		Game.Do("menumanager free");
		// A Road contact is expected to leave the game running.
		Game.Do("touch compact(Clone) Road");
		Assert.True(GameObject.Find("gamepanel"));
		var output = new StringWriter();
		Console.SetOut(output);
		Game.Do("touch compact(Clone) Terrain");
		Game.Do("wait 5");
		Assert.True(GameObject.Find("gameoverpanel"));
		// Touching terrain and then waiting five seconds still prints just one ad.
		Assert.Single(output.ToString().Split('\n'), "AdMob: interstitial shown");
	}

	[Fact]
	public void The_side_camera_is_on_while_touching_terrain()
	{
		Game.Do("menumanager free");
		Game.Do("touch detect Terrain");
		Assert.True(GameObject.Find("SideCamera"));
		Game.Do("leave detect Terrain");
		Assert.False(GameObject.Find("SideCamera"));
	}

	[Fact]
	public void The_arrows_turn_to_face_their_targets()
	{
		// Arrows stand at (0, 2, 0): a target at (10, 2, 0) gives atan2(10, 0) = 90 degrees, one
		// at (0, 2, -10) gives atan2(0, -10) = 180.
		foreach (var (press, arrow, target, position, yaw) in new[] { ("check", "Arrow", "chechpoint", new Vector3(10, 2, 0), 90f), ("circle", "Arrow1", "circle", new Vector3(0, 2, -10), 180f) }) {
			Game.Do("menumanager " + press);
			GameObject.Find(target).transform.position = position;
			// One frame is run directly, so Update turns the arrow toward the moved target.
			Application.Frame(Game.step);
			Assert.Equal(new Vector3(0, yaw, 0).ToString(), GameObject.Find(arrow).transform.rotation.eulerAngles.ToString());
			Game.Do("gamemanager menu");
		}
	}

	[Fact]
	public void Restart_reloads_gameplay_and_menu_goes_back_to_the_menu()
	{
		Game.Do("menumanager free");
		Game.Do("wait 10");
		Game.Do("gamemanager restart");
		// Restart rebuilds gameplay, so the timer is back at 3:20 after ten seconds had run.
		Assert.Equal(("gameplay", "3:20"), (Application.levels[Application.loadedLevel].name, GameObject.Find("timertext").GetComponent<Text>().text));
		Game.Do("gamemanager menu");
		Assert.Equal("Menu", Application.levels[Application.loadedLevel].name);
		Assert.True(GameObject.Find("menupanel"));
	}

	[Fact]
	public void Gameplay_store_links_open()
	{
		Game.Do("menumanager free");
		var output = new StringWriter();
		Console.SetOut(output);
		foreach (var press in new[] { "rateus", "more", "tanker", "eagle" })
			Game.Do("gamemanager " + press);
		// Only the text after '=' in each store line is compared, in press order.
		Assert.Equal(new[] { "com.examplestudio.desertdrift.free", "Example+Studio", "com.examplestudio.tanker.truck", "com.examplestudio.sniper.hunting" }, output.ToString().Split('\n').Where(l => l.StartsWith("OpenURL https://play.google.com/store/apps/")).Select(l => l.Split('=')[1]));
	}
}

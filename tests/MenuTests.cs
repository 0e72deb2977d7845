/*
 * Tests the menu scene through Game.Do lines. It covers the screen buttons and quit prompt,
 * first-launch car locks, garage browsing and point unlocks, the rings for each mode, store links,
 * the volume sliders and the turning garage cars. Each test clears prefs and relaunches.
 * Visibility is checked by finding panels by name, which only matches active objects. The assembly
 * attribute runs every test one at a time, because scripts, prefs and Time are shared statics.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts share statics (PlayerPrefs, Time, their own), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a first launch of the example's Menu scene.
public class MenuTests {
	/// <summary>
	/// The carselector object counts as a screen here, so each check can demand exactly one visible
	/// panel.
	/// </summary>
	static readonly string[] panels = { "menupanel", "settingpanel", "escapepanel", "loadingpanel", "enviromentpanel", "carselector" };

	public MenuTests()
	{
		PlayerPrefs.DeleteAll();
		Game.Start();
	}

	[Fact]
	public void Each_screen_button_shows_its_panel_alone()
	{
		// Presses run in sequence, each from the screen the previous one left.
		foreach (var (press, panel) in new[] { ("drive", "enviromentpanel"), ("back", "menupanel"), ("go", "enviromentpanel"), ("setting", "settingpanel"), ("garage", "carselector") }) {
			Game.Do("menumanager " + press);
			Assert.Equal(new[] { panel }, panels.Where(p => GameObject.Find(p)));
		}
	}

	[Fact]
	public void Escape_opens_the_quit_prompt_no_closes_it_with_an_ad_and_yes_quits()
	{
		var output = new StringWriter();
		Console.SetOut(output);
		Game.Do("key Escape");
		Assert.Equal(new[] { "escapepanel" }, panels.Where(p => GameObject.Find(p)));
		Game.Do("menumanager no");
		Assert.True(GameObject.Find("menupanel"));
		Assert.Contains("AdMob: interstitial shown", output.ToString());
		// ended is static and Start never resets it, so it is cleared here to show that "yes" sets
		// it.
		Application.ended = false;
		Game.Do("menumanager yes");
		Assert.True(Application.ended);
	}

	[Fact]
	public void Off_the_main_menu_escape_and_no_leave_the_screen_as_it_is()
	{
		Game.Do("menumanager setting");
		Game.Do("key Escape");
		Game.Do("menumanager no");
		// Escape and "no" off the main menu leave the settings panel as the only one shown.
		Assert.Equal(new[] { "settingpanel" }, panels.Where(p => GameObject.Find(p)));
	}

	[Fact]
	public void First_launch_locks_the_three_paid_cars_once_only()
	{
		// A default of -1 tells unset keys from ones saved as 0: the three lock flags are written
		// as 0 and playcount as 1.
		Assert.Equal(new[] { 0, 0, 0, 1 }, new[] { "HYBIRD", "PICKUP", "JEEP", "playcount" }.Select(k => PlayerPrefs.GetInt(k, -1)));
		PlayerPrefs.SetInt("HYBIRD", 1);
		// A relaunch with playcount already saved keeps the unlocked HYBIRD at 1.
		Game.Start();
		Assert.Equal(1, PlayerPrefs.GetInt("HYBIRD"));
	}

	[Fact]
	public void Opening_the_garage_prices_the_compact()
	{
		Game.Do("menumanager garage");
		Assert.Equal("0", GameObject.Find("carpricetext").GetComponent<Text>().text);
		Assert.Equal(1, carselector.carselected);
	}

	[Fact]
	public void Each_garage_car_shows_alone_with_its_price_balance_and_lock()
	{
		PlayerPrefs.SetInt("highscore", 120);
		Game.Do("menumanager garage");
		// Compact comes last, with no lock panel, so the balance and lock checks expect nothing
		// shown.
		foreach (var (car, id, price, lockpanel) in new[] { ("hybrid", 2, "300", "hybirdpanel"), ("pikup", 3, "400", "pickpanel"), ("pickup", 4, "500", "jeeppanel"), ("compact", 1, "0", null) }) {
			Game.Do("carselector load" + car);
			Assert.Equal(new[] { car }, new[] { "compact", "hybrid", "pikup", "pickup" }.Where(c => GameObject.Find(c)));
			Assert.Equal(price, GameObject.Find("carpricetext").GetComponent<Text>().text);
			// The balance text is hidden for the compact, so Find gives null and ?. yields null.
			Assert.Equal(lockpanel != null ? "120" : null, GameObject.Find("Totalcash")?.GetComponent<Text>().text);
			Assert.Equal(lockpanel != null ? new[] { lockpanel, "lockedbtn" } : new string[0], new[] { "hybirdpanel", "pickpanel", "jeeppanel", "lockedbtn" }.Where(p => GameObject.Find(p)));
			Assert.Equal(id, carselector.carselected);
		}
	}

	[Fact]
	public void Points_unlock_each_paid_car_at_its_price()
	{
		// Points are the saved best: 1250 − 300 = 950, − 400 = 550, − 500 = 50.
		PlayerPrefs.SetInt("highscore", 1250);
		Game.Do("menumanager garage");
		foreach (var (car, unlock, flag, left) in new[] { ("hybrid", "Hybird_Lock", "HYBIRD", 950), ("pikup", "PICKUP_Lock", "PICKUP", 550), ("pickup", "JEEP_Lock", "JEEP", 50) }) {
			Game.Do("carselector load" + car);
			Game.Do("carselector " + unlock);
			Assert.Equal((left, 1), (PlayerPrefs.GetInt("highscore"), PlayerPrefs.GetInt(flag)));
			// The car is reloaded so the lock button reflects the flag just saved.
			Game.Do("carselector load" + car);
			Assert.False(GameObject.Find("lockedbtn"));
		}
	}

	[Fact]
	public void An_unlock_with_too_few_points_changes_nothing()
	{
		// 299 is one point short of the hybrid's 300.
		PlayerPrefs.SetInt("highscore", 299);
		Game.Do("menumanager garage");
		Game.Do("carselector loadhybrid");
		Game.Do("carselector Hybird_Lock");
		Assert.Equal((299, 0), (PlayerPrefs.GetInt("highscore"), PlayerPrefs.GetInt("HYBIRD")));
		Assert.True(GameObject.Find("lockedbtn"));
	}

	[Fact]
	public void Rings_show_for_the_circle_mode_only()
	{
		Game.Do("menumanager drive");
		// The sequence alternates so the rings are seen to switch both off and back on.
		foreach (var (press, rings) in new[] { ("loadcirclemode", true), ("loadcheckpoints", false), ("loadcirclemode", true), ("loadfreemode", false) }) {
			Game.Do("envselection " + press);
			Assert.Equal(rings, (bool)GameObject.Find("Rings"));
		}
	}

	[Fact]
	public void Menu_reloads_the_menu_scene()
	{
		Game.Do("menumanager setting");
		// Reloading builds fresh objects, so the settings panel opened before is gone.
		Game.Do("menumanager menu");
		Assert.Equal(new[] { "menupanel" }, panels.Where(p => GameObject.Find(p)));
	}

	[Fact]
	public void Menu_store_links_open()
	{
		var output = new StringWriter();
		Console.SetOut(output);
		Game.Do("menumanager rateus");
		Game.Do("menumanager more");
		Assert.Equal(new[] { "com.examplestudio.desertdrift.free", "Example+Studio" }, output.ToString().Split('\n').Where(l => l.StartsWith("OpenURL https://play.google.com/store/apps/")).Select(l => l.Split('=')[1]));
	}

	[Fact]
	public void Sliders_set_save_and_restore_the_music_and_sound_volumes()
	{
		Game.Do("menumanager setting");
		// With no saved prefs, both sliders read 1 once settings is opened.
		Assert.Equal((1f, 1f), (GameObject.Find("slider").GetComponent<Slider>().value, GameObject.Find("soundSlider").GetComponent<Slider>().value));
		Game.Do("slide slider 0.25");
		Game.Do("slide soundSlider 0.5");
		Assert.Equal(0.25f, GameObject.Find("slidercontrol").GetComponent<AudioSource>().volume);
		Assert.Equal(0.5f, AudioListener.volume);
		Assert.Equal((0.25f, 0.5f), (PlayerPrefs.GetFloat("CurVol"), PlayerPrefs.GetFloat("Sound")));
		// The reload creates new sliders, which must read the saved CurVol and Sound back.
		Game.Do("menumanager menu");
		Assert.Equal((0.25f, 0.5f), (GameObject.Find("slider").GetComponent<Slider>().value, GameObject.Find("soundSlider").GetComponent<Slider>().value));
		Assert.Equal((0.25f, 0.5f), (PlayerPrefs.GetFloat("CurVol"), PlayerPrefs.GetFloat("Sound")));
	}

	[Fact]
	public void Garage_cars_turn_thirty_degrees_a_second()
	{
		float before = GameObject.Find("compact").transform.rotation.eulerAngles.y;
		Game.Do("wait 1");
		// Wait 1 runs about 50 frames plus the trailing one; at 30 degrees a second, 51 frames
		// give 30.6, so the range allows for the extra frames.
		Assert.InRange(GameObject.Find("compact").transform.rotation.eulerAngles.y - before, 30f, 32f);
	}
}

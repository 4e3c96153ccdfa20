/*
 * Feeds newline-separated commands to Player.Main as standard input, captures standard output, and
 * checks the draw, audio, ad and level lines printed for each frame. Because the tests delete
 * PlayerPrefs.txt before each case, saved choices never leak from one case into the next. Unless a
 * test passes a screen size, taps are in pixels of a 1280x800 screen.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// Each test runs the player on typed commands from an empty PlayerPrefs.txt. The engine's state is
/// static, so the tests stay in this one class, which xunit runs one at a time.
public class MenuTests
{
	/// <summary>
	/// At the default 1280x800 size the GUI.matrix scale is 1, so these screen pixels are also
	/// layout coordinates.
	/// </summary>
	const string practice = "click 100 660", play = "click 100 510", next = "click 1020 730";
	const string music = "click 840 660", sound = "click 940 660", exit = "click 1040 660";
	/// <summary>
	/// lod is 200x100 because Player.Fill gives it that size, so 540,350 is (1280-200)/2,
	/// (800-100)/2.
	/// </summary>
	const string overlay = "texture bg 0,0 1280x800\ntexture dark 0,0 1280x800\ntexture lod 540,350 200x100";

	/// <summary>
	/// xunit makes a new instance for each test, so this delete runs before every one.
	/// </summary>
	public MenuTests(){ File.Delete("PlayerPrefs.txt"); }

	/// Runs the player; [0] is what Start printed, [i] what the i-th command's frame printed.
	static string[] Run(string commands, params string[] args){
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		// Player reads lines until this reader returns null at the end of the string, or until
		// Quit stops it earlier.
		Console.SetIn(new StringReader(commands));
		Player.Main(args);
		// A level load that a command asks for runs before the next echo, so its Start output
		// lands in that command's piece.
		return output.ToString().Split("> ");
	}

	/// A tap on country button i of the grid, left to right, top row first.
	static string Country(int i){ return $"click {40 + 250 * (i % 5)} {230 + 200 * (i / 5)}"; }

	[Fact]
	public void Start_restores_choices_plays_music_and_scales_the_menu(){
		// Written as key=value lines, the format PlayerPrefs reads back by splitting on the first
		// '='.
		File.WriteAllLines("PlayerPrefs.txt", new[] { "p1n=Ann", "p2n=Bob", "p1c=3", "p2c=9" });
		// Set to 0 so the check for 1 shows that the menu's Start reset it.
		Time.timeScale = 0;
		// At 1920x1200 the scale is 1.5 both ways, so the tap at 1260,990 maps to 840,660, the
		// music switch, and that tap stops the audio.
		string[] f = Run("\nclick 1260 990\n", "1920", "1200");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(("Ann", "Bob", 3, 9), (Global.name1, Global.name2, Global.p1, Global.p2));
		Assert.Contains("audio: play bg_music looped", f[0]);
		Assert.Contains("texture bg 0,0 1920x1200", f[1]);
		Assert.Contains("button btn_play 120,750 585x127.5", f[1]);
		Assert.Contains("audio: stop", f[2]);
	}

	[Fact]
	public void Practice_shows_info_then_loads_play(){
		string[] f = Run(practice + "\n" + next + "\n");
		Assert.Equal(0, Global.mode);
		Assert.Contains("audio: one shot click_sound\nads: ShowAds\ntexture pbg", f[1]);
		Assert.Contains("ads: ShowInterstitial\nads: Hide_Banner\nload level Play", f[2]);
		Assert.Contains(overlay, f[2]);
	}

	[Fact]
	public void Match_takes_names_and_countries_to_the_vs_screen(){
		// Grid order, left to right and top row first, so flags[i] is the texture expected for
		// Country(i).
		string[] flags = { "aus", "eng", "chi", "sco", "wal", "bel", "thi", "ire", "ger", "bra" };
		for(int i = 0; i < 10; i++)
		{
			// The constructor clears the saved keys only once, but this loop runs ten players.
			File.Delete("PlayerPrefs.txt");
			// Country(i) and Country(9 - i) always differ because 9 is odd; the name arrives over
			// two frames, and TextField appends each frame's keys.
			string[] f = Run(string.Join("\n", play, "type Al", "type exandrina", next, Country(i), "type Bob", next, Country(9 - i), next));
			Assert.Contains("ads: ShowInterstitial", f[1]);
			Assert.DoesNotContain("button next", f[2]);
			Assert.Contains("button next", f[3]);
			Assert.Contains("texture " + flags[i] + " 180,254", f[8]);
			Assert.Contains("texture " + flags[9 - i] + " 680,254", f[8]);
			Assert.Contains("label labelStyle \"Alexandri\"", f[8]);
			Assert.Contains("ads: ShowInterstitial\nads: Hide_Banner\nload level Play", f[9]);
			Assert.Contains(overlay, f[9]);
			Assert.Equal(new[] { Global.p1, Global.p2 }, new[] { PlayerPrefs.GetInt("p1c"), PlayerPrefs.GetInt("p2c") });
			Assert.Equal(1, Global.mode);
			Assert.Equal("Alexandri", PlayerPrefs.GetString("p1n", ""));
			Assert.Equal("Bob", PlayerPrefs.GetString("p2n", ""));
		}
	}

	[Fact]
	public void Music_switch_is_saved_and_kept_across_starts(){
		string[] f = Run(music + "\n");
		Assert.Contains("audio: stop", f[1]);
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		f = Run(music + "\n");
		Assert.DoesNotContain("audio: play", f[0]);
		Assert.Contains("audio: play bg_music looped", f[1]);
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
	}

	[Fact]
	public void Click_sounds_play_only_while_sound_is_on(){
		// Sound is off for taps 1 to 3 and back on before the fourth.
		string[] f = Run(string.Join("\n", sound, music, sound, music));
		Assert.DoesNotContain("one shot", f[1] + f[2] + f[3]);
		Assert.Contains("one shot", f[4]);
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
	}

	[Fact]
	public void More_games_opens_the_store_page(){
		Assert.Contains("open url https://play.google.com/store/apps/developer?id=ExampleStudio", Run("click 1140 660")[1]);
	}

	[Fact]
	public void Exit_popup_hands_back_on_no_and_quits_on_yes(){
		// 700,460 falls in the No rect and 450,460 in the Yes rect; after the quit, the two empty
		// lines are never read, hence five pieces.
		string[] f = Run(string.Join("\n", exit, "click 700 460", exit, "click 450 460", "", ""));
		Assert.Contains("audio: one shot click_sound\nads: ShowInterstitial\ntexture quit_bg", f[1]);
		Assert.DoesNotContain("texture bg", f[1]);
		Assert.Contains("texture bg", f[2]);
		Assert.DoesNotContain("quit_bg", f[2]);
		Assert.StartsWith("click 450 460\nquit", f[4]);
		Assert.Equal(5, f.Length);
	}

	[Fact]
	public void Help_opens_from_the_menu_and_closes_back(){
		string[] f = Run("click 740 660\nclick 1186 2\n");
		Assert.Contains("audio: one shot click_sound\ntexture bg 0,0 1280x800\ntexture help_bg", f[1]);
		Assert.DoesNotContain("btn_play", f[1]);
		Assert.Contains("button btn_play", f[2]);
	}

	[Fact]
	public void Play_level_music_follows_the_music_switch(){
		Assert.Contains("audio: play bg looped", Run(practice + "\n" + next)[2]);
		// Saves the music switch as off before the second run.
		File.WriteAllText("PlayerPrefs.txt", "music=1");
		string[] f = Run(practice + "\n" + next + "\n");
		Assert.Contains("load level Play", f[2]);
		Assert.DoesNotContain("audio: play", string.Concat(f));
	}
}

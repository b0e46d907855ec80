/*
 * Tests code shared by the iPhone and iPad games: Sound's play methods against the sound_on pref,
 * music restarting on resume, the water scroll, and GenTools number formatting, pref defaults and
 * device generation. The first two tests run the iPhone level briefly, then capture later sounds
 * by swapping Engine.output for a StringWriter.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SharedTests
{
	[Fact]
	public void Sounds_are_silent_while_sound_is_off()
	{
		Play.Run("iPhone", "wait 0.5\n");
		StringWriter heard = new StringWriter();
		Engine.output = heard;
		Sound sound = State.sound_script;

		PlayerPrefs.SetInt("sound_on", 0);
		sound.play_menu_sfx("ching");
		sound.play_collision_sfx("splash");
		sound.play_character_sfx("chomp");
		sound.play_death_sfx("tr_duck_0");
		sound.play_ambient_sfx("chimp");
		Assert.Equal("", heard.ToString());

		PlayerPrefs.SetInt("sound_on", 1);
		sound.play_character_sfx("chomp");
		Assert.Equal("sound: CHOMP", heard.ToString().Trim());
	}

	[Fact]
	public void Music_restarts_on_resume_only_and_the_water_scrolls_with_time()
	{
		// Pause produces no sound line; only the resume restarts the music.
		string output = Play.Run("iPhone", "wait 0.5\npause\nwait 0.1\nresume\nwait 1\n");

		Assert.EndsWith("load: iPhone\nsound: MUSIC_AUDIO_SOURCE\n", output.Replace("\r", ""));
		// The water scrolls 0.05 of its texture a second.
		Material water = Host.Find("WATER").renderer.material;
		float before = water.mainTextureOffset.x;
		for (int i = 0; i < 30; i++) Engine.Step();
		// Adding 1 before % 1 keeps the difference right when the offset wraps past 1. Per the
		// comment above, 30 steps make one second, so the offset moves 0.05.
		Assert.Equal(0.05f, (water.mainTextureOffset.x - before + 1) % 1, 4);
	}

	[Fact]
	public void Number_formats_pref_defaults_and_device_generation()
	{
		Assert.Equal("12.34", GenTools.Truncate_Number_Two_Digits(12.345f));
		Assert.Equal(".50", GenTools.Truncate_Number_Two_Digits(0.5f));
		Assert.Equal(".05", GenTools.Truncate_Number_Two_Digits(0.05f));
		Assert.Equal("ERROR", GenTools.Truncate_Number_Two_Digits(-1));
		Assert.Equal("1,234,567", GenTools.Add_Commas_To_Number(1234567));
		Assert.Equal("999", GenTools.Add_Commas_To_Number(999));

		Assert.Equal(7, GenTools.Get_Pref("missing", 7));
		Assert.Equal(2.5f, GenTools.Get_Pref("missing", 2.5f));

		iPhoneGeneration[] devices = {iPhoneGeneration.Unknown, iPhoneGeneration.iPhone3GS, iPhoneGeneration.iPodTouch3Gen, iPhoneGeneration.iPodTouch2Gen, iPhoneGeneration.iPhone};
		// Unknown maps to 0, the newest listed devices to 3, and the oldest iPhone to 1.
		int[] expected = {0, 3, 3, 2, 1};
		for (int i = 0; i < devices.Length; i++)
		{
			iPhoneSettings.generation = devices[i];
			Assert.Equal(expected[i], GenTools.Get_Device_Generation());
		}
		// Restores Unknown so later tests do not see a leftover device.
		iPhoneSettings.generation = iPhoneGeneration.Unknown;
	}
}

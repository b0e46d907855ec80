/*
 * Lane builds the text commands the host reads: menu taps, character and ball picks, one bowled
 * ball with its knocks and waits, and a lookup of TextMesh text by object name. The tests here
 * cover the Bowling level's menus, link tiles, selection carousel, flicking, ball limits,
 * collision sounds and the standing and snapping checks. The command strings are concatenated and
 * handed to Play.Run, which starts a fresh level each call, so state read afterwards belongs to
 * the last run. Some tests call a component method directly on objects left by a short run,
 * stepping the engine by hand.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Commands that play the Bowling level through the host.</summary>
public static class Lane
{
	/// <summary>
	/// Waits for the menu to come up, then taps Play.
	/// </summary>
	public const string MENU = "wait 0.5\ntap OBJ_B_MM_PLAY\n";
	/// <summary>
	/// Confirms the character at the carousel's current slot without spinning, then picks the first
	/// ball and confirms.
	/// </summary>
	public const string PICK = "wait 0.2\ntap OBJ_B_DONE\nwait 0.1\ntap BALL_1(Clone)\ntap OBJ_B_DONE\nwait 0.2\n";
	public const string SOLO = MENU + "tap OBJ_B_PM_SOLO_GAME\n" + PICK;

	/// <summary>Place CHARACTER, flick up by UP pixels in about 0.1 s, fell the pins named, and wait for the next ball.</summary>
	public static string Ball(string character, int[] pins, int up = 240)
	{
		// The touch and lift at (240, 160) place the character. The flick starts at y 60 and lifts
		// 0.1 s later at 60 + up, which is 300 by default. Without pins there is no knock line, so
		// the ball felled nothing, and 11 s is left for the next ball.
		return "touch " + character + " 240 160\nlift 240 160\nwait 0.1\ntouch - 240 60\nwait 0.1\nlift 240 " + (60 + up) + "\n" +
			(pins.Length > 0 ? "knock " + string.Join(" ", pins) + "\n" : "") + "wait 11\n";
	}

	public static int[] Pins(int from, int to)
	{
		// Both ends are included: Pins(8, 10) gives {8, 9, 10}, and Pins(5, 4) gives an empty
		// array.
		int[] pins = new int[to - from + 1];
		for (int i = 0; i < pins.Length; i++) pins[i] = from + i;
		return pins;
	}

	public static string Repeat(string commands, int times)
	{
		string all = "";
		// With times 0 the result is the empty string.
		for (int i = 0; i < times; i++) all += commands;
		return all;
	}

	public static string Text(string name) { return Host.Find(name).GetComponent<TextMesh>().text; }
}

public class BowlingTests
{
	static int[] ALL = Lane.Pins(1, 10);

	[Fact]
	public void Main_menu_moves_between_its_screens_and_lists_the_high_scores()
	{
		string prefs = Path.Combine(Play.Folder(), "prefs.txt");
		// Two high scores are stored beforehand, one line each with a name, a type tag f and a
		// value, separated by tabs.
		File.WriteAllText(prefs, "tb_high_score0\tf\t12345\ntb_high_score1\tf\t99\n");
		// Three shows record the main menu's position after moving to the versus screen, back, and
		// on to the high scores.
		string output = Play.Run("Bowling", Lane.MENU + "tap OBJ_B_PM_VS_PLAYER\nshow MAIN_MENU\ntap OBJ_B_VP_BACK_TO_PLAY\nshow MAIN_MENU\n" +
			"tap OBJ_B_PM_BACK_TO_MAIN\ntap OBJ_B_MM_HIGH_SCORES\nwait 0.1\nshow MAIN_MENU\n", "--prefs", prefs);

		Assert.Contains("MAIN_MENU: active=True position=(-3.00,", output);
		Assert.Contains("MAIN_MENU: active=True position=(3.00,", output);
		Assert.Contains("MAIN_MENU: active=True position=(-6.00,", output);
		Assert.Equal("1.\n2.\n3.\n4.\n5.\n", Lane.Text("HIGH_SCORES/TEXT_RANK_NUMBERS"));
		// 12345 is shown with a comma, and the three unset slots show 0.
		Assert.Equal("12,345\n99\n0\n0\n0\n", Lane.Text("HIGH_SCORES/TEXT_SCORE_VALUES"));
	}

	/// <summary>
	/// Builds only the first 24 bytes of a PNG: the signature's first four bytes plus width and
	/// height, big-endian, at the header offsets. Only the low 16 bits of each are written.
	/// </summary>
	static byte[] Png(int width, int height)
	{
		byte[] png = new byte[24];
		new byte[] {0x89, (byte)'P', (byte)'N', (byte)'G'}.CopyTo(png, 0);
		png[18] = (byte)(width >> 8); png[19] = (byte)width;
		png[22] = (byte)(height >> 8); png[23] = (byte)height;
		return png;
	}

	[Fact]
	public void Link_tiles_show_their_pictures_and_open_their_links_when_connected_and_go_otherwise()
	{
		string folder = Play.Folder();
		// Four comma-separated links and four pictures, 101 to 104 pixels wide and 50 high, so
		// tile three should get 3.png at 103 by 50.
		File.WriteAllText(Path.Combine(folder, "linksAnd.txt"), "http://one/,http://two/,http://three/,http://four/");
		for (int i = 1; i <= 4; i++) File.WriteAllBytes(Path.Combine(folder, i + ".png"), Png(100 + i, 50));

		string output = Play.Run("Bowling", "wait 0.5\ntap productLinkTwo\n", "--links", "file://" + folder);
		Texture tile = Host.Find("productLinkThree").renderer.material.mainTexture;
		Assert.Equal(103, tile.width);
		Assert.Equal(50, tile.height);
		Assert.Contains("open: http://two/", output);

		// Without --links, Play.Run points the loader at a file that does not exist, and no tile
		// is left in the scene.
		Play.Run("Bowling", "wait 0.5\n");
		Assert.Null(Host.Find("productLinkOne"));
	}

	[Fact]
	public void Selection_spins_the_carousel_to_a_character_then_a_ball_then_starts_the_game()
	{
		// One spin right turns the carousel one 72 degree slot and makes the character there
		// cheer.
		Play.Run("Bowling", Lane.MENU + "tap OBJ_B_PM_SOLO_GAME\nwait 0.1\ntap OBJ_B_SPIN_RIGHT\nwait 1\n");
		Assert.Equal(72, Host.Find("TRANS_CAROUSEL").transform.eulerAngles.y, 2);
		Assert.True(Host.Find("CHAR_2(Clone)").animation.IsPlaying("cheer1"));
		Assert.True(Host.Find("CHAR_1(Clone)").animation.IsPlaying("idle"));

		// One spin left from slot 0 lands on the fifth character; picking it and the third ball
		// leaves only the chosen clones.
		string output = Play.Run("Bowling", Lane.MENU + "tap OBJ_B_PM_SOLO_GAME\nwait 0.1\ntap OBJ_B_SPIN_LEFT\nwait 1\ntap OBJ_B_DONE\nshow CAMERA\n" +
			"tap BALL_3(Clone)\ntap OBJ_B_DONE\nwait 0.2\n");
		Assert.Contains("CAMERA: active=True position=(0.00, -54.10, -170.50)", output);
		Assert.Null(Host.Find("SELECTION"));
		Assert.NotNull(Host.Find("CHAR_5(Clone)"));
		Assert.Null(Host.Find("CHAR_1(Clone)"));
		Assert.NotNull(Host.Find("BALL_3(Clone)"));
		Assert.True(Host.Find("PLAYER_NUMBER_1").active);

		// Back from selection ends the run with Bowling loaded again.
		output = Play.Run("Bowling", Lane.MENU + "tap OBJ_B_PM_SOLO_GAME\nwait 0.1\ntap OBJ_B_BACK\nwait 0.1\n");
		Assert.EndsWith("load: Bowling\nload: Bowling\n", output.Replace("\r", ""));
	}

	[Fact]
	public void The_next_player_cannot_take_a_taken_character_and_the_computer_picks_another()
	{
		// Player 2 spins to the second character and back to player 1's, which is taken.
		Play.Run("Bowling", Lane.MENU + "tap OBJ_B_PM_VS_PLAYER\ntap OBJ_B_VP_2_PLAYERS\n" + Lane.PICK + "tap OBJ_B_SPIN_RIGHT\nwait 1\ntap OBJ_B_SPIN_LEFT\nwait 1\n");
		Assert.True(Host.Find("SELECT_NUMBER_2").active);
		// Back on player 1's character: it is taken, so player 2 keeps the one chosen before.
		Assert.Equal(Host.Find("CHAR_2(Clone)"), TBState.a_player_characters[1]);
		Assert.Equal(30, Host.Find("TRANS_FX_SELECTED_CHAR").transform.position.y);

		// Five separate runs against the computer each check that its character and ball differ
		// from the player's.
		for (int i = 0; i < 5; i++)
		{
			Play.Run("Bowling", Lane.MENU + "tap OBJ_B_PM_VS_CPU\n" + Lane.PICK);
			Assert.NotEqual(TBState.a_player_characters[0], TBState.a_player_characters[1]);
			Assert.NotEqual(TBState.a_player_balls[0], TBState.a_player_balls[1]);
		}
	}

	[Fact]
	public void A_placed_character_bowls_on_a_long_flick_and_the_felled_pins_are_counted()
	{
		// Dragging to x 480 before lifting places the character at x 6. The flick then rises only
		// 80 pixels, from 60 to 140.
		string output = Play.Run("Bowling", Lane.SOLO + "touch CHAR_1(Clone) 240 160\nmove 480 160\nlift 480 160\nwait 0.1\n" +
			"touch - 240 60\nwait 0.1\nlift 240 140\nwait 1\n");
		Assert.Equal(6, Host.Find("CHAR_1(Clone)").transform.position.x);
		// Less than 100 pixels up: ignored, the character still waits for a flick.
		Assert.True(Host.Find("OBJ_FLICK_TO_BOWL").active);
		Assert.Equal(0, Host.Find("BALL_1(Clone)").rigidbody.velocity.z);
		// Placed: the ball is held on the character's centre line until it is bowled.
		Assert.Equal(0, Host.Find("TRANS_BALL_IN_HAND_LOC").transform.localPosition.x);

		// The first ball, flicked 200 pixels, fells 7 pins, gets a tap on the right arrow after 2
		// s and is shown. The next fells the other 3 for a spare, and frame two opens with a
		// gutter ball.
		output = Play.Run("Bowling", Lane.SOLO + Lane.Ball("CHAR_1(Clone)", Lane.Pins(1, 7), 200).Replace("wait 11", "wait 2\ntap OBJ_RIGHT_ARROW\nshow BALL_1(Clone)\nwait 9") +
			Lane.Ball("CHAR_1(Clone)", Lane.Pins(8, 10)) + Lane.Ball("CHAR_1(Clone)", new int[0]));
		// Steered right after its roll, and followed by the camera.
		Assert.Matches(@"BALL_1\(Clone\): active=True position=\(0\.[1-9]", output);
		Assert.Contains("sound: STRIKE", output);
		Assert.Contains("sound: GUTTERBALL", output);
		Assert.Equal("/", Lane.Text("SCORECARD_1/BALL2_1"));
		Assert.Equal("-", Lane.Text("SCORECARD_1/BALL1_2"));
		Assert.Equal(0.5f, Host.Find("TRANS_BALL_IN_HAND_LOC").transform.localPosition.x);
	}

	[Fact]
	public void The_flicked_ball_speed_is_held_within_its_limits()
	{
		// Only places the character, so Start_Rolling_Ball can be called directly on the held
		// ball.
		Play.Run("Bowling", Lane.SOLO + "touch CHAR_1(Clone) 240 160\nlift 240 160\nwait 0.1\n");
		TB_Ball ball = Host.Find("BALL_1(Clone)").GetComponent<TB_Ball>();
		TBState.tb_game_script.Set_Active_Ball_Transform(ball.transform);
		// A fast sideways flick and a zero-time flick both reach forward speed 38, and a flick
		// spread over 10 s gives 22; all three are checked one Engine.Step after rolling.
		Vector2[] flicks = {new Vector2(-400, 320), new Vector2(400, 120), new Vector2(0, 1000)};
		float[] times = {0.1f, 10f, 0};
		Vector3[] speeds = {new Vector3(-5, 0, 38), new Vector3(1, 0, 22), new Vector3(0, 0, 38)};
		for (int i = 0; i < flicks.Length; i++)
		{
			ball.Start_Rolling_Ball(flicks[i], times[i]);
			Engine.Step();
			Assert.Equal(speeds[i].ToString(), ball.rigidbody.velocity.ToString());
		}
	}

	[Fact]
	public void Sounds_and_effects_of_the_ball_on_the_lane_the_pins_the_water_and_the_gators()
	{
		// The ball hits and leaves the lane, hits a pin twice with a leave between, then hits the
		// river and the left gator.
		string output = Play.Run("Bowling", Lane.SOLO + "touch CHAR_1(Clone) 240 160\nlift 240 160\nwait 0.1\ntouch - 240 60\nwait 0.1\nlift 240 300\nwait 1\n" +
			"hit BALL_1(Clone) LANE\nleave BALL_1(Clone) LANE\nwait 1\nshow AUDIOSOURCE\n" +
			"hit BALL_1(Clone) Tiki_Pin2\nleave BALL_1(Clone) Tiki_Pin2\nhit BALL_1(Clone) Tiki_Pin2\nhit BALL_1(Clone) RIVER\nhit BALL_1(Clone) LEFT_GATOR\nwait 0.1\n");
		AudioSource rolling = Host.Find("AUDIOSOURCE").GetComponent<AudioSource>();

		Assert.Contains("sound: AUDIOSOURCE\nsound: BALL_HIT_FLOOR\n", output.Replace("\r", ""));
		// Two BALL_PIN_COLLISION_1 sounds, one for each pin hit, but only one strike effect.
		Assert.Equal(2, output.Split("sound: BALL_PIN_COLLISION_1").Length - 1);
		Assert.Single(Engine.objects, go => go.name == "STRIKE_FX(Clone)");
		Assert.Contains("sound: BALL_HIT_WATER", output);
		Assert.True(TBState.ball_hit_water);
		Assert.NotEqual(0, TBState.left_gator_script.transform.eulerAngles.y);
		// The rolling sound is playing one step later and has stopped within 20 more.
		Engine.Step();
		Assert.True(rolling.isPlaying);
		for (int i = 0; i < 20; i++) Engine.Step();
		Assert.False(rolling.isPlaying);
	}

	[Fact]
	public void Pin_on_pin_hits_play_the_pin_sound_for_their_strength()
	{
		Play.Run("Bowling", "wait 0.5\n");
		Transform[] pins = TBState.tiki_pins_script.A_PIN_TRANSFORMS;
		StringWriter heard = new StringWriter();
		Engine.output = heard;
		// Each velocity feeds one pin-on-pin hit. The expected six lines run from suffix 1 to 3 as
		// the speeds fall from 7 to 2.
		float[] speeds = {7, 5, 4, 2};
		foreach (float speed in speeds)
		{
			pins[0].rigidbody.velocity = new Vector3(0, 0, speed);
			Engine.Hit(pins[0].gameObject, pins[1].gameObject);
		}
		Assert.Equal("sound: PIN_PIN_COLLISION_1\nsound: PIN_PIN_COLLISION_1\nsound: PIN_PIN_COLLISION_2\nsound: PIN_PIN_COLLISION_2\nsound: PIN_PIN_COLLISION_3\nsound: PIN_PIN_COLLISION_3\n",
			heard.ToString().Replace("\r", ""));
	}

	[Fact]
	public void A_pin_stands_within_5_degrees_of_upright_and_the_carousel_snaps_to_the_nearest_slot()
	{
		Play.Run("Bowling", Lane.MENU + "tap OBJ_B_PM_SOLO_GAME\nwait 0.1\n");
		Tiki_Pins rack = TBState.tiki_pins_script;
		Transform pin = rack.A_PIN_TRANSFORMS[0];
		// Only x and z tilt count: 4 and 356 degrees stand, 6 and 354 fall, and y at 90 does not
		// matter.
		Vector3[] angles = {new Vector3(4, 90, 0), new Vector3(356, 0, 356), new Vector3(6, 0, 0), new Vector3(0, 0, 354)};
		bool[] standing = {true, true, false, false};
		for (int i = 0; i < angles.Length; i++)
		{
			pin.localEulerAngles = angles[i];
			Assert.Equal(standing[i], rack.Is_Standing(pin));
		}

		Transform carousel = Host.Find("TRANS_CAROUSEL").transform;
		TB_Selection_Screen selection = TBState.TB_selection_screen_script;
		// Snaps to multiples of 72: 100 goes to 72, 30 to 0, 330 wraps to 0, and 270 goes to 288.
		float[] yaws = {100, 30, 330, 270};
		float[] slots = {72, 0, 0, 288};
		for (int i = 0; i < yaws.Length; i++)
		{
			carousel.eulerAngles = new Vector3(0, yaws[i], 0);
			Assert.Equal(slots[i], selection.Nearest_Legit_Carousel_Angle());
		}
	}
}

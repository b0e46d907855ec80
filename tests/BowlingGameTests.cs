/*
 * Drives whole Bowling games through Play.Run with command scripts built by Lane, then checks the
 * scorecard text, totals, menus and saved high scores on the objects the run leaves behind.
 * Play.Run resets static state through State.Reset_Static_Vars, so each test reads TBState and the
 * scorecards only after its own run. Some tests call one method directly on objects from a short
 * run. Those tests set TBState.frame_index and ball_number_this_frame first, because the code they
 * call reads those fields. The scores asserted here fit the ball multiplier tested below: each
 * ball's pins times 1, 2 or 3, depending on the last two results.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class BowlingGameTests
{
	/// <summary>
	/// ALL fells every pin and NONE fells none when passed to Lane.Ball; an empty array makes
	/// Lane.Ball leave out the knock line.
	/// </summary>
	static int[] ALL = Lane.Pins(1, 10), NONE = new int[0];
	const string ONE = "CHAR_1(Clone)";

	/// <summary>
	/// Players are numbered from 1, but the scorecard array is 0-based, so Card(1) returns index 0.
	/// </summary>
	static Scorecard Card(int player) { return TBState.tb_game_script.A_SCORECARD_SCRIPTS[player - 1]; }

	/// <summary>
	/// Joins one frame's balls and repeats them: Frames(10, a, b) gives "ab" ten times, one frame's
	/// script per player turn.
	/// </summary>
	static string Frames(int frames, params string[] balls) { return Lane.Repeat(string.Join("", balls), frames); }

	[Fact]
	public void A_perfect_solo_game_scores_300_with_a_strike_in_every_box()
	{
		// The tenth frame's second and third balls clear a fresh rack: strikes, not spares.
		string shown = Lane.Ball(ONE, ALL).Replace("wait 11\n", "wait 8.5\nshow OBJ_STRIKE_GUI\nwait 2.5\n");
		// Ten plain strikes plus two shown ones make the twelve balls of a perfect game. With
		// multipliers the total is 10 + 20, then 30 for each of frames 3 to 9, then 30, 20 and 10
		// in the tenth: 300.
		string output = Play.Run("Bowling", Lane.SOLO + Frames(10, Lane.Ball(ONE, ALL)) + Frames(2, shown));

		Scorecard card = Card(1);
		// Splitting on the marker gives one more piece than there are occurrences, so subtracting
		// 1 counts the two printed banners.
		Assert.Equal(2, output.Split("OBJ_STRIKE_GUI: active=True").Length - 1);
		Assert.Equal(300, card.Get_Total_Score());
		// In frames 1 to 9 a strike's X sits in the second box.
		for (int frame = 0; frame < 9; frame++) Assert.Equal("X", card.A_TEXT_FRAME_BALL_2_SCORES[frame].text);
		Assert.Equal("X X X", card.A_TEXT_FRAME_BALL_1_SCORES[9].text + " " + card.A_TEXT_FRAME_BALL_2_SCORES[9].text + " " + card.TEXT_10TH_FRAME_BALL_3.text);
		Assert.Equal("300", card.A_TEXT_FRAME_MAIN_SCORES[9].text);
		// The three-frame view has scrolled and shifted for the tenth: its first slot is hidden.
		Assert.Equal("300", card.A_TEXT_3F_MAIN_SCORES[3].text);
		Assert.False(card.A_TEXT_3F_MAIN_SCORES[0].transform.parent.gameObject.active);
		Assert.Equal(0.27f, card.OBJ_3F_DISPLAY_PARENT.transform.localPosition.x, 3);
		Assert.True(TBState.tb_game_script.OBJ_B_GOTO_MAIN_MENU.active);
	}

	[Fact]
	public void Nine_and_a_miss_in_every_frame_scores_90()
	{
		// Nine pins then a miss in each frame, with no strike or spare to raise the multiplier: 10
		// × 9 = 90.
		Play.Run("Bowling", Lane.SOLO + Frames(10, Lane.Ball(ONE, Lane.Pins(1, 9)), Lane.Ball(ONE, NONE)));
		Assert.Equal(90, Card(1).Get_Total_Score());
		Assert.Equal("9 -", Lane.Text("SCORECARD_1/BALL1_10") + " " + Lane.Text("SCORECARD_1/BALL2_10"));
		Assert.Equal("9 -", Lane.Text("SCORECARD_1/BALL1_4") + " " + Lane.Text("SCORECARD_1/BALL2_4"));
	}

	/// <summary>
	/// After player one picks with PICK, players two and three each spin one slot right, confirm,
	/// pick a different ball and confirm.
	/// </summary>
	const string THREE_PLAYERS = Lane.MENU + "tap OBJ_B_PM_VS_PLAYER\ntap OBJ_B_VP_3_PLAYERS\n" + Lane.PICK +
		"tap OBJ_B_SPIN_RIGHT\nwait 1\ntap OBJ_B_DONE\nwait 0.1\ntap BALL_2(Clone)\ntap OBJ_B_DONE\nwait 0.1\n" +
		"tap OBJ_B_SPIN_RIGHT\nwait 1\ntap OBJ_B_DONE\nwait 0.1\ntap BALL_3(Clone)\ntap OBJ_B_DONE\nwait 0.2\n";

	[Fact]
	public void Players_take_their_turns_in_order_every_frame()
	{
		// Two frames each. Player 1 gets 1 + 1 = 2 and player 2 gets 2 + 2 = 4. Player 3 gets 10
		// for the first strike plus 20 for the second, whose multiplier is 2 after a strike: 30.
		Play.Run("Bowling", THREE_PLAYERS + Frames(2, Lane.Ball("CHAR_1(Clone)", Lane.Pins(1, 1)), Lane.Ball("CHAR_1(Clone)", NONE),
			Lane.Ball("CHAR_2(Clone)", Lane.Pins(1, 2)), Lane.Ball("CHAR_2(Clone)", NONE), Lane.Ball("CHAR_3(Clone)", ALL)));

		Assert.Equal(new[] {2, 4, 30}, new[] {Card(1).Get_Total_Score(), Card(2).Get_Total_Score(), Card(3).Get_Total_Score()});
		// frame_index counts from 0, so it reads 2 after two full frames.
		Assert.Equal(2, TBState.frame_index);
		// Each turn starts on a new rack: ten pins standing.
		Assert.Equal(0, TBState.tiki_pins_script.Get_Number_Of_Pins_Down());
	}

	[Fact]
	public void Against_the_computer_the_turns_alternate_and_the_computer_bowls_by_itself()
	{
		// After the player's strike the computer bowls its own two balls. Pins 1 to 3 are knocked
		// during its first ball (2 s plus 9 s), nothing falls during its second (11 s), and then
		// the player bowls 4 in frame two.
		Play.Run("Bowling", Lane.MENU + "tap OBJ_B_PM_VS_CPU\n" + Lane.PICK + Lane.Ball(ONE, ALL) +
			"wait 2\nknock 1 2 3\nwait 9\nwait 11\n" + Lane.Ball(ONE, Lane.Pins(1, 4)));

		Assert.Equal("3", Card(2).A_TEXT_FRAME_BALL_1_SCORES[0].text);
		Assert.Equal("-", Card(2).A_TEXT_FRAME_BALL_2_SCORES[0].text);
		Assert.Equal("4", Card(1).A_TEXT_FRAME_BALL_1_SCORES[1].text);
	}

	[Fact]
	public void A_game_against_the_computer_ends_after_its_tenth_frame()
	{
		// Each frame is two gutter balls for the player plus 20 s for the computer's turn. The
		// tail shows the computer's tenth box and the menu button, then taps that button.
		string output = Play.Run("Bowling", Lane.MENU + "tap OBJ_B_PM_VS_CPU\n" + Lane.PICK +
			Frames(10, Lane.Ball(ONE, NONE), Lane.Ball(ONE, NONE), "wait 20\n") + "show SCORECARD_2/BALL1_10\nshow OBJ_B_GOTO_MAIN_MENU\ntap OBJ_B_GOTO_MAIN_MENU\nwait 0.1\n");

		Assert.Contains("SCORECARD_2/BALL1_10: \"0\"", output);
		Assert.Contains("OBJ_B_GOTO_MAIN_MENU: active=True", output);
		// Removing "\r" makes EndsWith match whatever line endings the output uses.
		Assert.EndsWith("load: Bowling\n", output.Replace("\r", ""));
	}

	[Fact]
	public void The_computer_stands_in_front_of_the_first_standing_pin()
	{
		Play.Run("Bowling", Lane.MENU + "tap OBJ_B_PM_VS_CPU\n" + Lane.PICK + Lane.Ball(ONE, ALL));
		GameObject cpu = (GameObject)TBState.a_player_characters[1];
		Transform[] pins = TBState.tiki_pins_script.A_PIN_TRANSFORMS;
		// Lying the first two pins at 90 degrees puts them well past the 5 degree standing limit,
		// so the third transform is the first standing pin.
		pins[0].localEulerAngles = pins[1].localEulerAngles = new Vector3(90, 0, 0);

		// StartCoroutine runs CPU_AI_Play up to its first yield, and the computer's position is
		// read at that point.
		cpu.GetComponent<TB_Player>().StartCoroutine(cpu.GetComponent<TB_Player>().CPU_AI_Play());

		Assert.Equal(1.68f, cpu.transform.position.x, 3);
	}

	[Fact]
	public void Game_over_puts_the_winner_front_and_centre_and_every_total_in_the_high_scores()
	{
		// The same prefs file goes to both runs, so the second run can list the totals the first
		// one saved.
		string prefs = Path.Combine(Play.Folder(), "prefs.txt");
		string two_players = Lane.MENU + "tap OBJ_B_PM_VS_PLAYER\ntap OBJ_B_VP_2_PLAYERS\n" + Lane.PICK +
			"tap OBJ_B_SPIN_RIGHT\nwait 1\ntap OBJ_B_DONE\nwait 0.1\ntap BALL_2(Clone)\ntap OBJ_B_DONE\nwait 0.2\n";
		// Per frame, player 1 fells 2 pins and player 2 fells 3, so the totals are 20 and 30 after
		// ten frames.
		string game = Frames(10, Lane.Ball(ONE, Lane.Pins(1, 2)), Lane.Ball(ONE, NONE), Lane.Ball("CHAR_2(Clone)", Lane.Pins(1, 3)), Lane.Ball("CHAR_2(Clone)", NONE));
		// The last ball is counted about 8 s after the flick; the winner text shows for 2 s.
		string output = Play.Run("Bowling", two_players + game.Substring(0, game.Length - "wait 11\n".Length) + "wait 8.5\nshow OBJ_WINNER\nwait 3\n", "--prefs", prefs);

		GameObject winner = Host.Find("CHAR_2(Clone)");
		// Vectors are compared as ToString text, at the precision that method prints.
		Assert.Equal(new Vector3(0, 0, -17).ToString(), winner.transform.position.ToString());
		Assert.True(winner.animation.IsPlaying("cheer1"));
		Assert.Contains("OBJ_WINNER: active=True", output);
		// Three seconds after the show the winner text, shown for 2 s, is inactive again.
		Assert.False(Host.Find("CAMERA").GetComponent<TB_Game>().OBJ_WINNER.active);
		Assert.Equal(3, Host.Find("TRANS_IN_GAME_DISPLAY").transform.localPosition.x);
		// The five slots are ordered from highest to lowest, and slots with no game hold 0.
		Assert.Equal("30\n20\n0\n0\n0\n", Lane.Text("INGAME_SCORES/TEXT_SCORE_VALUES"));

		output = Play.Run("Bowling", "wait 0.5\ntap OBJ_B_MM_HIGH_SCORES\nwait 0.1\n", "--prefs", prefs);
		Assert.Equal("30\n20\n0\n0\n0\n", Lane.Text("HIGH_SCORES/TEXT_SCORE_VALUES"));
	}

	[Fact]
	public void In_game_menus_slide_the_scoreboard_ask_before_quitting_and_reload_the_level()
	{
		// The script opens the scoreboard and goes back, starts Quit and declines it, lists the
		// quit button, taps the ad space, then quits for real and plays again.
		string output = Play.Run("Bowling", Lane.SOLO + "tap OBJ_B_GOTO_SCOREBOARD\nshow TRANS_IN_GAME_DISPLAY\ntap OBJ_B_BACK_TO_GAME\nshow TRANS_IN_GAME_DISPLAY\n" +
			"tap OBJ_B_QUIT\ntap OBJ_B_QUIT_NO\nlist OBJ_B_QUIT\ntap OBJ_B_MM_AD_SPACE\ntap OBJ_B_QUIT\ntap OBJ_B_QUIT_YES\nwait 0.5\ntap POST_GAME_MENU/OBJ_B_PLAY_AGAIN\nwait 0.1\n");

		Assert.Contains("TRANS_IN_GAME_DISPLAY: active=True position=(3.00,", output);
		Assert.Contains("TRANS_IN_GAME_DISPLAY: active=True position=(-3.00,", output);
		Assert.Contains("\nOBJ_B_QUIT\n", output.Replace("\r", ""));
		// Only the ad-space tap opens a link, so there is exactly one "open: " line.
		Assert.Equal(1, output.Split("open: ").Length - 1);
		Assert.EndsWith("\nload: Bowling\nload: Bowling\n", output.Replace("\r", ""));
	}

	[Fact]
	public void The_ball_multiplier_follows_the_last_two_results_and_the_tenth_frame()
	{
		// The bare component is not in a game; Get_Ball_Multiplier is given only the result
		// history and the two TBState fields set per case.
		TB_Player player = new GameObject("PLAYER").AddComponent<TB_Player>();
		// two balls ago, one ball ago, frame index, ball number: multiplier
		object[][] cases =
		{
			new object[] {"", "", 3, 1, 1}, new object[] {"", "Strike", 3, 1, 2}, new object[] {"Strike", "Strike", 3, 1, 3},
			new object[] {"", "Spare", 3, 1, 2}, new object[] {"Strike", "", 3, 2, 2}, new object[] {"Strike", "Strike", 9, 2, 2},
			new object[] {"", "Strike", 9, 2, 1}, new object[] {"Strike", "Spare", 9, 3, 1}, new object[] {"Strike", "", 9, 3, 1},
			new object[] {"Strike", "Strike", 9, 3, 1},
		};
		// For example, {"Strike", "Strike", frame 3, ball 1} gives 3. In the tenth frame the third
		// ball always gives 1 here.
		foreach (object[] c in cases)
		{
			// Two calls per case, oldest first, so each case's pair of results replaces the one
			// left by the case before.
			player.Update_Previous_Ball_Results((string)c[0]);
			player.Update_Previous_Ball_Results((string)c[1]);
			TBState.frame_index = (int)c[2];
			TBState.ball_number_this_frame = (int)c[3];
			Assert.Equal((int)c[4], player.Get_Ball_Multiplier());
		}
	}

	[Fact]
	public void The_tenth_frame_marks_each_ball_against_the_one_before()
	{
		// A solo run only builds the scene; the loop then writes straight into the scorecards.
		Play.Run("Bowling", Lane.SOLO);
		// Running pin counts on the tenth frame's balls: marks in its three boxes.
		int[][] balls = {new[] {10, 4, 4}, new[] {3, 10, 6}, new[] {3, 3, 0}, new[] {10, 10, 7}};
		string[] marks = {"X 4 -", "3 / 6", "3 - ", "X X 7"};
		for (int i = 0; i < balls.Length; i++)
		{
			// i % 4 + 1 uses a different player's card for each of the four rows.
			Scorecard card = Card(i % 4 + 1);
			// The third box is cleared first, because the {3, 3, 0} row never writes it and its
			// expected mark ends in an empty box.
			card.TEXT_10TH_FRAME_BALL_3.text = "";
			TBState.frame_index = 9;
			for (int ball = 0; ball < 3; ball++)
			{
				TBState.ball_number_this_frame = ball + 1;
				// A third count of 0 skips that ball. The last argument marks "Strike" when the
				// previous running count was 10.
				if (ball < 2 || balls[i][2] > 0) card.Set_Score(balls[i][ball], 1, ball == 0 ? "" : (balls[i][ball - 1] == 10 ? "Strike" : ""));
			}
			Assert.Equal(marks[i], card.A_TEXT_FRAME_BALL_1_SCORES[9].text + " " + card.A_TEXT_FRAME_BALL_2_SCORES[9].text + " " + card.TEXT_10TH_FRAME_BALL_3.text);
		}
	}

	[Fact]
	public void A_score_enters_the_table_at_its_place_a_zero_does_not_and_lower_is_better_orders_the_other_way()
	{
		Play.Run("Bowling", "wait 0.5\n");
		ScoreboardTool higher = TBState.tb_game_script.S_SCOREBOARD_TOOL;
		// A second table built in the test: three slots under the key prefix "times", with smaller
		// values ranking first.
		ScoreboardTool lower = new GameObject("TIMES").AddComponent<ScoreboardTool>();
		lower.SCORE_KEY_PREFIX = "times";
		lower.a_scores = new float[3];
		lower.LOWER_IS_BETTER = true;
		Engine.Step();

		// 0 is not entered, so the five slots end as 120, 80, 50 and two empty 0s.
		foreach (float score in new float[] {50, 120, 0, 80}) higher.New_Score(score);
		// With 30, 35 and 40 stored, 32 goes in between 30 and 35, and 40 drops off the three
		// slots.
		for (int i = 0; i < 3; i++) PlayerPrefs.SetFloat("times" + i, 30 + 5 * i);
		lower.New_Score(32);
		Assert.Equal(new float[] {30, 32, 35}, lower.a_scores);
		// An empty table's zeros are open slots, not the best times.
		for (int i = 0; i < 3; i++) PlayerPrefs.SetFloat("times" + i, 0);
		// After the reset, 40 fills the first open slot and 35 then goes ahead of it, giving 35,
		// 40, 0.
		lower.New_Score(40);
		lower.New_Score(35);

		Assert.Equal(new float[] {120, 80, 50, 0, 0}, higher.a_scores);
		Assert.Equal(new float[] {35, 40, 0}, lower.a_scores);
	}
}

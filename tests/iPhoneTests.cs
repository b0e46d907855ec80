/*
 * Tests the "iPhone" scene by running newline-separated scripts of wait, tap, hit and show
 * commands through Play.Run, with MENU put in front of each script. After a run they check objects
 * found with Host.Find, the shared State fields, PlayerPrefs and the text output the run returns.
 * Some tests then call Engine.Hit, Leave and Step or game methods directly to drive bounces,
 * lunges and scoring step by step. A prefs file passed with --prefs carries saved scores from one
 * run into the next.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class iPhoneTests
{
	const string MENU = "wait 0.5\n";
	/// <summary>
	/// Waits 3.2 s, past the countdown, taps player one's button at (100, 100), has HEAD_1 hit each
	/// of the five balls, then waits 3 s more.
	/// </summary>
	const string EAT_ALL = "wait 3.2\ntap BUTTON_1 100 100\nhit BALL_1 HEAD_1\nhit BALL_2 HEAD_1\nhit BALL_3 HEAD_1\nhit BALL_4 HEAD_1\nhit BALL_5 HEAD_1\nwait 3\n";

	static string Run(string commands, string prefs = null)
	{
		// The --prefs pair is added only when a prefs path is given.
		return prefs == null ? Play.Run("iPhone", MENU + commands) : Play.Run("iPhone", MENU + commands, "--prefs", prefs);
	}

	static string Text(string name) { return Host.Find(name).GetComponent<TextMesh>().text; }

	[Fact]
	public void Menu_spins_opens_its_panels_and_links()
	{
		string output = Run("tap OBJ_B_SOLO_GAME\n");
		// A camera parent turned more than 5 degrees shows that the menu has been spinning.
		Assert.True(Camera.main.transform.parent.eulerAngles.y > 5);
		// No best time or vs score is saved yet, so their labels are moved away.
		Assert.True(Host.Find("OBJ_T_BEST_SOLO_LABEL").transform.localPosition.y > 50);
		Assert.True(Host.Find("OBJ_T_BEST_VS_CPU_LABEL").transform.localPosition.y > 50);
		Assert.Equal(-3, Host.Find("TRANS_MAIN_MENU").transform.localPosition.x);
		// Before play the balls keep the height they were placed at.
		Assert.Equal(0.5f, Host.Find("BALL_1").transform.position.y);

		output = Run("tap OBJ_B_UPGRADE\n");
		Assert.Equal(3, Host.Find("TRANS_MAIN_MENU").transform.localPosition.x);
		Assert.True(State.monkey_script.animation.IsPlaying("danceEnter"));
		string prefs = Path.Combine(Play.Folder(), "prefs.txt");
		output = Run("tap OBJ_B_UPGRADE\ntap OBJ_GOTO_MAIN_MENU_FROM_UPGRADE_MENU\ntap OBJ_B_GO_TO_GGG\ntap OBJ_B_MORE_GAMES\ntap OBJ_AD_SPACE\ntap OBJ_B_LOAD_TIKI_RIVER\n", prefs);
		Assert.False(State.monkey_script.gameObject.active);
		Assert.Contains("_get_full_version\ti\t1", File.ReadAllText(prefs));
		// Split returns one more piece than there are matches, so subtracting one counts the
		// "open: " lines.
		Assert.Equal(2, output.Split("open: ").Length - 1);
		Assert.Contains("load: TikiRiver", output);
	}

	[Fact]
	public void Solo_game_times_from_the_end_of_the_countdown_and_keeps_the_best_three_times()
	{
		string prefs = Path.Combine(Play.Folder(), "prefs.txt");
		// The script already waits out the countdown and shows the timer, so EAT_ALL's own 3.2 s
		// wait is removed.
		string output = Run("tap OBJ_B_START_CLASSIC_SOLO_GAME\nwait 3.2\nshow TEXT_SINGLE_PLAYER_TIMER\n" + EAT_ALL.Replace("wait 3.2\n", ""), prefs);

		// The timer shown right after the countdown reads below one second, so its text begins
		// with a dot.
		Assert.Contains("TEXT_SINGLE_PLAYER_TIMER: \".", output);
		Assert.Equal(new Vector3(0, 7.82f, -7.33f).ToString(), Camera.main.transform.position.ToString());
		float best = PlayerPrefs.GetFloat("high_score0");
		// The tap and the hits come right after the countdown, so the recorded time falls between
		// 0.1 s and 1 s.
		Assert.InRange(best, 0.1f, 1f);
		Assert.Equal("Your Time: " + GenTools.Truncate_Number_Two_Digits(best), Text("TEXT_SINGLE_PLAYER_TIMER"));
		// With only one time saved, second place reads 30.00.
		Assert.StartsWith("Best Time: " + GenTools.Truncate_Number_Two_Digits(best) + "\n2nd Place: 30.00", Text("TEXT_POST_GAME_BEST_TIME"));
		Assert.Contains("sound: CHIMP", output);

		// Play Again replays solo at once; slower times go second and third; Main Menu reloads.
		string slower = EAT_ALL.Replace("tap BUTTON_1", "wait 1\ntap BUTTON_1");
		// Each slower round waits an extra second before the tap, so its time ranks below the
		// first run's best.
		output = Run("tap OBJ_B_START_CLASSIC_SOLO_GAME\n" + slower + "tap TRANS_B_PLAY_AGAIN\nwait 1\n" + slower + "tap TRANS_B_GOTO_MAIN_MENU\nwait 0.1\n", prefs);
		Assert.Equal(3, output.Split("load: iPhone").Length - 1);
		Assert.Equal(best, PlayerPrefs.GetFloat("high_score0"));
		// The times are kept in ascending order, at least 0.5 s apart: best, then high_score1,
		// then high_score2.
		Assert.InRange(PlayerPrefs.GetFloat("high_score1"), best + 0.5f, PlayerPrefs.GetFloat("high_score2") - 0.5f);
		Assert.False(State.game_in_progress);
	}

	[Fact]
	public void Vs_computer_scores_the_eater_wins_an_icon_kept_through_play_again_and_stops_after_five_wins()
	{
		string round = EAT_ALL + "tap TRANS_B_PLAY_AGAIN\nwait 0.1\n";
		string output = Run("tap OBJ_B_VS_COMPUTER\n" + round);
		// Eating all five balls gives a vs score of 5.
		Assert.Equal(5, PlayerPrefs.GetInt("high_vs_cpu0"));
		Assert.Equal(1, State.duck_win_icons_per_player[0]);
		Assert.NotNull(Host.Find("DUCK_ICON(Clone)"));
		Assert.Equal(2, State.game_mode);

		// The first round plus four more and a final EAT_ALL make five wins, after which Play
		// Again is gone.
		Run("tap OBJ_B_VS_COMPUTER\n" + round + round + round + round + EAT_ALL);
		Assert.Equal(5, State.duck_win_icons_per_player[0]);
		Assert.Null(Host.Find("TRANS_B_PLAY_AGAIN"));
		Run("tap OBJ_B_VS_COMPUTER\n" + EAT_ALL + "tap TRANS_B_GOTO_MAIN_MENU\nwait 0.1\n");
		// Going back to the main menu resets all four win icon counts to zero.
		Assert.Equal(new int[4], State.duck_win_icons_per_player);
	}

	[Fact]
	public void Vs_player_shows_both_boards()
	{
		// Player two eats two balls and player one eats three, so player one wins and gets the
		// icon.
		Run("tap OBJ_B_VS_PLAYER\nwait 3.2\ntap BUTTON_2 100 100\nhit BALL_1 HEAD_2\nhit BALL_2 HEAD_2\n" + "tap BUTTON_1 100 100\nhit BALL_3 HEAD_1\nhit BALL_4 HEAD_1\nhit BALL_5 HEAD_1\nwait 3\n");

		Assert.Equal("3", Text("P1_SBOARD/TEXT_YOUR_SCORE"));
		Assert.Equal("2", Text("P2_SBOARD/TEXT_YOUR_SCORE"));
		Assert.True(Host.Find("P1_SBOARD/OBJ_RESULT").active && Host.Find("P2_SBOARD/OBJ_RESULT").active);
		Assert.Equal(new[] {1, 0, 0, 0}, State.duck_win_icons_per_player);
	}

	[Fact]
	public void A_closed_head_bounces_a_ball_once_in_0_2_s_and_a_lunging_head_eats_it_once()
	{
		Run("tap OBJ_B_START_CLASSIC_SOLO_GAME\nwait 3.2\n");
		GameObject ball = Host.Find("BALL_1"), head = Host.Find("HEAD_1");
		ball.rigidbody.velocity = new Vector3(1, 0, 0);

		Engine.Hit(ball, head);
		Engine.Leave(ball, head);
		// This second hit comes right after Leave, within 0.2 s, so it is ignored and only one
		// bounce applies: 1 becomes -1.01.
		Engine.Hit(ball, head);
		Assert.Equal(-1.01f, ball.rigidbody.velocity.x);
		for (int i = 0; i < 7; i++) Engine.Step();
		Engine.Leave(ball, head);
		// After seven steps the next hit bounces again: -1.01 × -1.01 = 1.0201.
		Engine.Hit(ball, head);
		Assert.Equal(1.0201f, ball.rigidbody.velocity.x, 4);

		// The ball is still touching the head after the last Hit, so this lunge eats it within two
		// steps.
		State.game_script.S_BUTTON_PLAYER_1.Pushed_Button(new Vector3(100, 0, 0));
		Engine.Step();
		Engine.Step();
		Assert.Equal(Levels.IPHONE_BALLS - 1, State.balls_in_the_game);
		Assert.Null(Host.Find("BALL_1"));
	}

	[Fact]
	public void The_lunge_aims_within_each_players_limits_and_allows_one_re_munch_a_window()
	{
		Run("");
		PlayerButton one = State.game_script.S_BUTTON_PLAYER_1, two = State.game_script.S_BUTTON_PLAYER_2;
		// Taps at x = 0, 480 and 100 go to player one, and the last two taps go to player two.
		// m_munching is cleared before each push so every lunge is accepted.
		float[] expected = {330, 30, 345, 210, 150};
		float[] xs = {0, 480, 100, 0, 480};
		for (int i = 0; i < xs.Length; i++)
		{
			PlayerButton button = i < 3 ? one : two;
			button.m_munching = false;
			button.Pushed_Button(new Vector3(xs[i], 0, 0));
			Assert.Equal(expected[i], button.TRANS_PLAYER.eulerAngles.y, 2);
		}

		// A lunge that ends with no re-munch closes its window: 0.3 s into the next one, a tap is refused.
		Run("tap OBJ_B_START_CLASSIC_SOLO_GAME\nwait 3.2\ntap BUTTON_1 100 100\nwait 1\ntap BUTTON_1 100 100\nwait 0.3\ntap BUTTON_1 100 100\nwait 0.1\n");
		Assert.Equal(-2.1f, State.game_script.S_BUTTON_PLAYER_1.NECK_TRANSFORM.localPosition.z, 2);
	}

	[Fact]
	public void A_score_enters_the_top_3_at_its_place_and_below_an_equal_one()
	{
		Run("tap OBJ_B_VS_COMPUTER\n");
		// The saved top scores start as 5 and 3.
		PlayerPrefs.SetInt("high_vs_cpu0", 5);
		PlayerPrefs.SetInt("high_vs_cpu1", 3);
		Scoreboard board = State.game_script.S_P1_SBOARD;

		board.m_my_score = 4;
		State.game_script.Record_Best_Score_Vs_CPU();
		board.m_my_score = 5;
		// Recording 4 places it second, ahead of 3. Recording 5 ties the first place and goes just
		// below it, giving 5, 5, 4.
		State.game_script.Record_Best_Score_Vs_CPU();

		Assert.Equal("Best Score: 5\n 2nd Place: 5\n 3rd Place: 4", Text("TEXT_POST_GAME_BEST_TIME"));
	}

	[Fact]
	public void In_vs_computer_a_tie_goes_to_the_computer()
	{
		Run("tap OBJ_B_VS_COMPUTER\n");
		// Both players score 2, and Show_Result(0) gives the win icon to index 1, the computer.
		State.game_script.S_P1_SBOARD.Increase_Scores(2, 2);

		State.game_script.S_P1_SBOARD.Show_Result(0);

		Assert.Equal(new[] {0, 1, 0, 0}, State.duck_win_icons_per_player);
	}
}

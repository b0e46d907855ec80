/*
 * Tests the iPad game's menu, seat setup, and solo and versus rounds. Run sets State's seat arrays
 * for team numbers, player or computer and active seats before calling Play.Run, optionally with a
 * prefs file kept between runs. Eat builds one seat's lunge followed by ball hits on that seat's
 * head. Team taps cycle a seat's number up to 4 and then to 0, which sits the seat out; seats 3
 * and 4 stay locked. Results are read from State, the prefs, TextMesh objects and the printed
 * output.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class iPadTests
{
	const string MENU = "wait 0.3\n";
	const string START_VS = "tap OBJ_B_START_GAME_IN_VS_SETUP\nwait 3.2\n";

	static string Run(string commands, string prefs = null)
	{
		// Seat 1 is in team 1 and seat 2 in team 2. In ipad_cpu_or_player, 1 marks a player and 0
		// the computer, as the toggles below show.
		State.ipad_player_team_numbers = new int[] {1, 2, 0, 0};
		State.ipad_cpu_or_player = new int[] {1, 0, 0, 0};
		State.ipad_players_active = new int[] {1, 1, 1, 1};
		return prefs == null ? Play.Run("iPad", MENU + commands) : Play.Run("iPad", MENU + commands, "--prefs", prefs);
	}

	/// <summary>Seat N lunges and eats each ball named.</summary>
	static string Eat(int seat, params int[] balls)
	{
		// Waits 0.5 s, presses the seat's button at screen centre, then hits each named ball
		// against that seat's head.
		string commands = "wait 0.5\ntap BUTTON_" + seat + " 512 384\n";
		foreach (int ball in balls) commands += "hit BALL_" + ball + " HEAD_" + seat + "\n";
		return commands;
	}

	static string Text(string name) { return Host.Find(name).GetComponent<TextMesh>().text; }

	[Fact]
	public void Menu_shows_the_default_best_time_and_the_seat_setup_cycles_teams_and_keeps_seats_3_and_4_locked()
	{
		string output = Run("show TEXT_BEST_SOLO_TIME\ntap OBJ_B_UPGRADE\nshow TRANS_MAIN_MENU\ntap OBJ_B_GET_FULL\ntap OBJ_B_FULL_BACK_TO_MAIN\nshow TRANS_MAIN_MENU\n" +
			"tap OBJ_B_VS_GAME\ntap SEAT_1/OBJ_B_CPU_PLAYER\ntap SEAT_2/OBJ_B_TEAM\ntap SEAT_2/OBJ_B_TEAM\ntap SEAT_2/OBJ_B_TEAM\ntap SEAT_3/OBJ_B_TEAM\n");

		Assert.True(Camera.main.transform.parent.eulerAngles.y > 5);
		Assert.Contains("TEXT_BEST_SOLO_TIME: \"30.00\"", output);
		Assert.Contains("TRANS_MAIN_MENU: active=True position=(5.00,", output);
		Assert.Equal(1, output.Split("open: ").Length - 1);
		Assert.Contains("TRANS_MAIN_MENU: active=True position=(0.00,", output);
		// Seat 1 switched to the computer: its CPU button is the enlarged one.
		Assert.Equal(0, State.ipad_cpu_or_player[0]);
		Assert.Equal(1.5f, Host.Find("SEAT_1/OBJ_B_CPU_PLAYER").transform.localScale.x);
		Assert.Equal(0, Host.Find("TRANS_VS_MODE_MENU").transform.localPosition.x);
		// 2 -> 3 -> 4 -> 0: the seat sits out, its toggles hide and its scoreboard moves off.
		Assert.Equal(new[] {1, 0, 0, 0}, State.ipad_player_team_numbers);
		Assert.Null(Host.Find("SEAT_2/OBJ_B_CPU_PLAYER"));
		Assert.Equal(-50, State.ipad_game_script.A_TRANS_PLAYER_SCOREBOARDS[1].localPosition.x);
		// Seat 3 is locked in the free version: its team stays 0 and the full-version message shows.
		Assert.True(Host.Find("OBJ_FULL_VER_MESSAGE").active);
		// A second run shows that tapping the message hides it.
		Run("tap OBJ_B_VS_GAME\ntap SEAT_3/OBJ_B_TEAM\ntap OBJ_FULL_VER_MESSAGE\n");
		Assert.Null(Host.Find("OBJ_FULL_VER_MESSAGE"));
		Assert.Equal(0, State.ipad_player_team_numbers[2]);
	}

	[Fact]
	public void Start_needs_a_seat_with_a_team()
	{
		// Four taps take seat 1 from 1 to 0 and three take seat 2 from 2 to 0. With no team left,
		// Start leaves the menu in place.
		Run("tap OBJ_B_VS_GAME\ntap SEAT_1/OBJ_B_TEAM\ntap SEAT_1/OBJ_B_TEAM\ntap SEAT_1/OBJ_B_TEAM\ntap SEAT_1/OBJ_B_TEAM\n" +
			"tap SEAT_2/OBJ_B_TEAM\ntap SEAT_2/OBJ_B_TEAM\ntap SEAT_2/OBJ_B_TEAM\n" + START_VS);

		Assert.Equal(new[] {0, 0, 0, 0}, State.ipad_player_team_numbers);
		Assert.False(State.game_in_progress);
		Assert.Equal(0, Host.Find("TRANS_VS_MODE_MENU").transform.localPosition.x);
	}

	[Fact]
	public void Seat_settings_are_saved_on_quit_and_loaded_on_the_next_run()
	{
		string prefs = Path.Combine(Play.Folder(), "prefs.txt");
		Run("tap OBJ_B_VS_GAME\ntap SEAT_2/OBJ_B_TEAM\ntap SEAT_2/OBJ_B_CPU_PLAYER\n", prefs);

		// The second run reads the file the first run saved, with seat 2 on team 3 and switched to
		// 1.
		Run("", prefs);

		Assert.Equal(new[] {1, 3, 0, 0}, State.ipad_player_team_numbers);
		Assert.Equal(new[] {1, 1, 0, 0}, State.ipad_cpu_or_player);
	}

	[Fact]
	public void Solo_round_times_from_the_end_of_the_countdown_enters_the_best_times_and_replays()
	{
		string prefs = Path.Combine(Play.Folder(), "prefs.txt");
		// Solo with five balls eaten; the best time lands in the first slot, and the second keeps
		// the default 30.
		string output = Run("tap OBJ_B_SOLO_GAME\nwait 3.2\nshow TEXT_SINGLE_PLAYER_TIMER\n" + Eat(1, 1, 2, 3) + Eat(1, 4, 5) +
			"wait 3\ntap OBJ_T_PLAY_AGAIN\nwait 0.2\n", prefs);

		// Play begins after the 3 s countdown, so the clock reads a fraction of a second.
		Assert.Contains("TEXT_SINGLE_PLAYER_TIMER: \".", output);
		Assert.Contains("sound: CHIMP", output);
		float best = PlayerPrefs.GetFloat("high_score0");
		Assert.InRange(best, 0.5f, 2f);
		Assert.Equal(30f, PlayerPrefs.GetFloat("high_score1"));
		// Play Again reloaded the level and started solo at once.
		Assert.Equal(2, output.Split("load: iPad").Length - 1);
		Assert.True(Host.Find("OBJ_COUNTDOWN").active);
		// The menu's best time is formatted by the same two-digit truncation.
		Assert.Equal(GenTools.Truncate_Number_Two_Digits(best), Text("TEXT_BEST_SOLO_TIME"));
	}

	[Fact]
	public void Vs_round_scores_each_seat_shows_the_winners_and_keeps_their_icons_through_play_again()
	{
		// Seat 2, switched to a player, eats three balls against seat 1's two and wins the icon.
		string output = Run("tap OBJ_B_VS_GAME\ntap SEAT_2/OBJ_B_CPU_PLAYER\n" + START_VS + Eat(1, 1, 2) + Eat(2, 3, 4, 5) +
			"wait 3\nshow OBJ_T_PLAY_AGAIN\ntap OBJ_T_PLAY_AGAIN\nwait 0.2\n");

		Assert.Contains("OBJ_T_PLAY_AGAIN: active=True position=(1.24,", output);
		Assert.Equal(new[] {0, 1, 0, 0}, State.duck_win_icons_per_player);
		Assert.NotNull(Host.Find("DUCK_ICON(Clone)"));
		Assert.Equal(2, State.game_mode);

		// Seat 1 switches to 0 and seat 2 keeps its 0, so every seat with a team is the computer.
		Run("tap OBJ_B_VS_GAME\ntap SEAT_1/OBJ_B_CPU_PLAYER\n" + START_VS);
		Assert.True(State.all_cpu_game);
		Assert.Equal(8.686f, Camera.main.transform.localPosition.x);
	}

	[Fact]
	public void Seat_4_turns_at_most_35_degrees_from_straight_ahead()
	{
		Run("");
		iPadPlayerButton seat = Host.Find("BUTTON_4").GetComponent<iPadPlayerButton>();

		// A press at the bottom centre asks for more than the allowed turn, so the seat stops at
		// its limit.
		seat.Pushed_Button(new Vector3(512, 768, 0));

		Assert.Equal(305, seat.TRANS_PLAYER.eulerAngles.y, 3);
	}

	[Fact]
	public void Every_seat_of_the_team_with_the_highest_total_wins()
	{
		Run("tap OBJ_B_VS_GAME\n" + START_VS);
		iPadGame game = State.ipad_game_script;
		// Team 1 (seats 1 and 4) totals 3 + 0 = 3, and team 2 (seats 2 and 3) totals 2 + 2 = 4, so
		// both team 2 seats get an icon.
		State.ipad_player_team_numbers = new int[] {1, 2, 2, 1};
		int[] scores = {3, 2, 2, 0};
		for (int i = 0; i < 4; i++) game.A_SCOREBOARD_SCRIPTS[i].m_my_score = scores[i];

		game.Show_Team_Results();

		Assert.Equal(new[] {0, 1, 1, 0}, State.duck_win_icons_per_player);
	}
}

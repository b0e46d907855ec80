/*
 * Plays the TikiRiver mini-game from the iPhone menu; RIVER waits for the menu and taps its load
 * button. Tests spawn ducks or crash them straight through Engine.Hit and TR_Duck, step the engine
 * by its fixed step, and read result text, saved prefs and printed sounds.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class TikiRiverTests
{
	const string RIVER = "wait 0.5\ntap OBJ_B_LOAD_TIKI_RIVER\n";

	static string Text(string name) { return Host.Find(name).GetComponent<TextMesh>().text; }

	[Fact]
	public void Round_of_30_seconds_tallies_the_ducks_eaten_saves_the_total_and_offers_back_and_play_again()
	{
		// After 5 s a tap on the seat's button opens the mouth.
		string output = Play.Run("iPhone", RIVER + "wait 5\ntap BUTTON 160 100\n");
		// One red duck (lane 0) and two yellow ones (lanes 1 and 3) come into the open mouth.
		TR_Game game = State.TR_game_script;
		// The three ducks are made from the lane prefabs at their spawn points and hit HEAD at
		// once.
		foreach (int lane in new[] {0, 1, 3})
			Engine.Hit((GameObject)Object.Instantiate(game.PREFAB_DUCKS[lane], game.SPAWN_POINTS[lane].position, Quaternion.identity), Host.Find("HEAD"));
		StringWriter sounds = new StringWriter();
		Engine.output = sounds;
		// 33 divided by the step size is about 33 s of stepping, past the 30 s round.
		for (int i = 0; i < 33 / Engine.STEP; i++) Engine.Step();

		// Red ducks count 5 and yellow 2: 1 × 5 + 2 × 2 = 9.
		Assert.Equal("1 x5 = 5", Text("TEXT_RED_DUCKS_EATEN"));
		Assert.Equal("2 x2 = 4", Text("TEXT_YELLOW_DUCKS_EATEN"));
		Assert.Equal("Total Score: 9", Text("TEXT_TOTAL_SCORE"));
		Assert.Equal(3, sounds.ToString().Split("sound: CHING").Length - 1);
		Assert.Contains("sound: TR_DUCK_", output);
		Assert.Equal(9, PlayerPrefs.GetFloat("tr_ducks_eaten0"));
		Assert.StartsWith("9\n0\n", Text("TEXT_SCORE_VALUES"));
		Assert.Equal(2, Host.Find("OBJ_B_BACK_TO_MAIN").transform.localPosition.x);
		Assert.Equal(-2, Host.Find("OBJ_B_PLAY_AGAIN").transform.localPosition.x);

		// The ad space opens a link, Play Again reloads TikiRiver, and Back to Main loads the
		// iPhone level.
		output = Play.Run("iPhone", RIVER + "tap OBJ_AD_SPACE\ntap OBJ_B_PLAY_AGAIN\nwait 0.1\ntap OBJ_B_BACK_TO_MAIN\nwait 0.1\n");
		Assert.Contains("open: ", output);
		Assert.EndsWith("\nload: TikiRiver\nload: iPhone\n", output.Replace("\r", ""));
	}

	[Fact]
	public void A_round_that_runs_out_of_ducks_early_stops_its_clock_and_spawns_no_more()
	{
		Play.Run("iPhone", RIVER + "wait 4.2\n");
		foreach (GameObject go in Engine.objects)
			if (go.GetComponent<TR_Duck>() != null) go.GetComponent<TR_Duck>().Crash_Into_Gator_Wall();
		string clock = Text("TEXT_TIMER");

		// Three seconds of steps: the timer text must stay as it was, and no duck may appear.
		for (int i = 0; i < 3 / Engine.STEP; i++) Engine.Step();

		Assert.False(State.game_in_progress);
		Assert.Equal(clock, Text("TEXT_TIMER"));
		Assert.DoesNotContain(Engine.objects, go => go.GetComponent<TR_Duck>() != null);
	}

	[Fact]
	public void The_ducks_of_one_wave_take_different_lanes()
	{
		Play.Run("iPhone", RIVER + "wait 0.1\n");
		// Objects present before the first wave are seen already, so only each wave's new objects
		// are counted as ducks.
		HashSet<GameObject> seen = new HashSet<GameObject>(Engine.objects);
		for (int wave = 0; wave < 20; wave++)
		{
			State.TR_game_script.Spawn_Ducks();
			List<int> lanes = new List<int>();
			foreach (GameObject go in Engine.objects)
				if (seen.Add(go)) lanes.Add(go.GetComponent<TR_Duck>().m_lane);
			Assert.InRange(lanes.Count, 1, 2);
			Assert.Equal(lanes.Count, new HashSet<int>(lanes).Count);
		}
	}
}

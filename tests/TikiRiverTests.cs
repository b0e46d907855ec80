using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class TikiRiverTests
{
	const string RIVER = "wait 0.5\ntap OBJ_B_LOAD_TIKI_RIVER\n";

	static string Text(string name) { return Host.Find(name).GetComponent<TextMesh>().text; }

	static int Count(string tally) { return tally.StartsWith(" ") ? 0 : int.Parse(tally.Split(' ')[0]); }

	[Fact]
	public void Round_of_30_seconds_tallies_the_ducks_eaten_saves_the_total_and_offers_back_and_play_again()
	{
		string output = Play.Run("iPhone", RIVER + "wait 5\ntap BUTTON 160 100\nhit DUCK_0(Clone) HEAD\nhit DUCK_1(Clone) HEAD\n" +
			"hit DUCK_2(Clone) HEAD\nhit DUCK_3(Clone) HEAD\nwait 33\n");

		int red = Count(Text("TEXT_RED_DUCKS_EATEN")), yellow = Count(Text("TEXT_YELLOW_DUCKS_EATEN"));
		Assert.True(red + yellow >= 1);
		Assert.Equal("Total Score: " + (red * 5 + yellow * 2), Text("TEXT_TOTAL_SCORE"));
		Assert.Equal(3, output.Split("sound: CHING").Length - 1);
		Assert.Contains("sound: TR_DUCK_", output);
		Assert.Equal(red * 5 + yellow * 2, PlayerPrefs.GetFloat("tr_ducks_eaten0"));
		Assert.StartsWith((red * 5 + yellow * 2) + "\n0\n", Text("TEXT_SCORE_VALUES"));
		Assert.Equal(2, Host.Find("OBJ_B_BACK_TO_MAIN").transform.localPosition.x);
		Assert.Equal(-2, Host.Find("OBJ_B_PLAY_AGAIN").transform.localPosition.x);

		output = Play.Run("iPhone", RIVER + "tap OBJ_AD_SPACE\ntap OBJ_B_PLAY_AGAIN\nwait 0.1\ntap OBJ_B_BACK_TO_MAIN\nwait 0.1\n");
		Assert.Contains("open: ", output);
		Assert.EndsWith("mt=8\nload: TikiRiver\nload: iPhone\n", output.Replace("\r", ""));
	}

	[Fact]
	public void A_red_duck_scores_5_and_a_yellow_2()
	{
		Play.Run("iPhone", RIVER + "wait 0.1\n");
		TR_Game game = State.TR_game_script;
		game.Add_Score("red");
		game.Add_Score("yellow");
		game.Add_Score("yellow");

		game.StartCoroutine(game.Count_Score_And_Display());
		for (int i = 0; i < 60; i++) Engine.Step();

		Assert.Equal("1 x5 = 5", Text("TEXT_RED_DUCKS_EATEN"));
		Assert.Equal("2 x2 = 4", Text("TEXT_YELLOW_DUCKS_EATEN"));
		Assert.Equal("Total Score: 9", Text("TEXT_TOTAL_SCORE"));
	}

	[Fact]
	public void The_ducks_of_one_wave_take_different_lanes()
	{
		Play.Run("iPhone", RIVER + "wait 0.1\n");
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

/*
 * Checks the Loading level alone. Links writes a comma-separated list into a fresh folder and
 * passes it as a file URL for --links; four links start connected and two do not, and the game
 * still loads.
 */
using System.IO;
using Xunit;

public class LoadingTests
{
	static string Links(params string[] addresses)
	{
		string folder = Play.Folder();
		File.WriteAllText(Path.Combine(folder, "linksAnd.txt"), string.Join(",", addresses));
		return "file://" + folder;
	}

	[Fact]
	public void Four_links_start_connected_and_load_the_game()
	{
		string output = Play.Run("iPhone", "wait 0.5\n", "--links", Links("http://a/1", "http://b/2", "http://c/3", "http://d/4"));

		Assert.Contains("load: iPhone", output);
		Assert.Equal(1, Loading.isConnected);
		Assert.Equal("http://c/3", Loading.linkList[2]);
	}

	[Fact]
	public void Two_links_start_unconnected_and_still_load_the_game()
	{
		string two = Play.Run("iPad", "wait 0.5\n", "--links", Links("http://a/1", "http://b/2"));
		Assert.Contains("load: iPad", two);
		Assert.Equal(0, Loading.isConnected);
	}
}

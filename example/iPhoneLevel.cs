// The iPhone level (the menu, two crocs with their buttons and scoreboards, the monkey, the balls)
// and the TikiRiver level (the 30-second duck round).
using UnityEngine;

public static partial class Levels
{
	/// <summary>
	/// The number of balls the iPhone level places.
	/// </summary>
	public const int IPHONE_BALLS = 5;

	/// <summary>
	/// Builds a croc with Croc and the PlayerButton that drives it, wired both ways. The suffix
	/// names every part: _1 gives PLAYER_1, NECK_1, HEAD_1, BODY_1 and BUTTON_1, while TikiRiver's
	/// empty suffix gives PLAYER, NECK, HEAD, BODY and BUTTON.
	/// </summary>
	static PlayerButton Croc_Button(int number, string suffix)
	{
		CrocHead head = Croc<CrocHead>(suffix);
		PlayerButton button = Add<PlayerButton>("BUTTON" + suffix);
		button.PLAYER_NUMBER = number;
		button.TRANS_PLAYER = head.transform.parent.parent;
		button.NECK_TRANSFORM = head.transform.parent;
		button.TRANS_HEAD_PIVIT_AXIS = head.transform;
		button.OBJ_NECK = head.transform.parent.gameObject;
		// The body is found by name, so the first active object called BODY plus the suffix is
		// used.
		button.OBJ_BODY = Host.Find("BODY" + suffix);
		button.TEXTURE_TO_USE = new Texture { name = "GATOR" + suffix };
		head.S_PLAYER_BUTTON = button;
		return button;
	}

	static Scoreboard Scoreboard(string name)
	{
		// The result object is hidden, and its transform and two result textures are set, only
		// after Fill has created it.
		Scoreboard board = Fill(Add<Scoreboard>(name));
		board.OBJ_RESULT.active = false;
		board.TRANS_RESULT = board.OBJ_RESULT.transform;
		board.TEXTURE_RESULTS = Textures("RESULT", 2);
		return board;
	}

	static void Water_And_Sound()
	{
		Add<WaterMove>("WATER");
		Sound sound = Fill(Add<Sound>("SOUND"));
		// Fill must run first so that the music source exists to carry AudioRestart.
		sound.MUSIC_AUDIO_SOURCE.gameObject.AddComponent<AudioRestart>();
	}

	static void iPhone_Level()
	{
		Transform camera = Camera_Rig();

		Game game = Add<Game>("GAME");
		game.S_BUTTON_PLAYER_1 = Croc_Button(1, "_1");
		game.S_BUTTON_PLAYER_2 = Croc_Button(2, "_2");
		game.BUTTON_PLAYER_1 = game.S_BUTTON_PLAYER_1.gameObject;
		game.BUTTON_PLAYER_2 = game.S_BUTTON_PLAYER_2.gameObject;
		game.S_P1_SBOARD = Scoreboard("P1_SBOARD");
		game.S_P2_SBOARD = Scoreboard("P2_SBOARD");
		game.TRANS_P1_SBOARD = game.S_P1_SBOARD.transform;
		game.TRANS_P2_SBOARD = game.S_P2_SBOARD.transform;
		game.PREFAB_DUCK_ICON = Engine.Make_Prefab(Make("DUCK_ICON"));
		// The buttons, scoreboards and duck icon are set before Fill, which keeps fields that are
		// not null.
		Fill(game);
		game.OBJ_COUNTDOWN.active = false;
		game.A_COUNTDOWN_TEXTURES = Textures("COUNTDOWN", 3);
		// Both end-of-game buttons start off to the side at x 100.
		game.TRANS_B_GOTO_MAIN_MENU.localPosition = new Vector3(100, 0, 0);
		game.TRANS_B_PLAY_AGAIN.localPosition = new Vector3(100, 0, 0);

		// Each eater scores one and the other's board counts it for the opponent.
		CrocHead head_1 = Host.Find("HEAD_1").GetComponent<CrocHead>(), head_2 = Host.Find("HEAD_2").GetComponent<CrocHead>();
		head_1.S_MY_SCOREBOARD = head_2.S_OPP_SCOREBOARD = game.S_P1_SBOARD;
		head_2.S_MY_SCOREBOARD = head_1.S_OPP_SCOREBOARD = game.S_P2_SBOARD;

		MainMenu menu = Add<MainMenu>("MAIN_MENU");
		menu.TRANS_CAMERA = camera;
		menu.TRANS_PLAYER_2 = game.S_BUTTON_PLAYER_2.TRANS_PLAYER;
		menu.S_MONKEY = Monkey_Object<Monkey>();
		// The menu and the game share the same two button objects.
		menu.OBJ_GOTO_MAIN_MENU = game.TRANS_B_GOTO_MAIN_MENU.gameObject;
		menu.OBJ_T_PLAY_AGAIN = game.TRANS_B_PLAY_AGAIN.gameObject;
		Fill(menu);

		Balls(IPHONE_BALLS);
		Water_And_Sound();
	}

	static void TikiRiver_Level()
	{
		Transform camera = Camera_Rig();

		TR_Game game = camera.gameObject.AddComponent<TR_Game>();
		// The single croc here is player 5, built with an empty suffix.
		game.S_PLAYER_BUTTON = Croc_Button(5, "");
		game.OBJ_B_PLAYER_BUTTON = game.S_PLAYER_BUTTON.gameObject;
		game.S_SCOREBOARD_30_SEC_DUCKS_EATEN = Fill(Add<ScoreboardTool>("DUCKS_EATEN_SCOREBOARD"));
		// Its own key prefix and five slots keep this table separate from Bowling's.
		game.S_SCOREBOARD_30_SEC_DUCKS_EATEN.SCORE_KEY_PREFIX = "tr_ducks_eaten";
		game.S_SCOREBOARD_30_SEC_DUCKS_EATEN.a_scores = new float[5];
		Fill(game);
		game.TRANS_DUCKS_EATEN_ICON.localPosition = new Vector3(-1, 1.21f, 1.83f);
		game.TEXT_RED_DUCKS_EATEN.text = game.TEXT_YELLOW_DUCKS_EATEN.text = "0";

		// Four lanes, each with its spawn point, its glitter and a red or yellow duck.
		game.PREFAB_DUCKS = new GameObject[4];
		game.SPAWN_POINTS = new Transform[4];
		game.A_GLITTER_BOMB_SCRIPTS = new TR_GlitterBomb[4];
		for (int lane = 0; lane < 4; lane++)
		{
			TR_Duck duck = Add<TR_Duck>("DUCK_" + lane);
			// Even lanes get red ducks and odd lanes yellow ones: lanes 0 and 2 are red, lanes 1
			// and 3 yellow.
			duck.m_duck_color = lane % 2 == 0 ? "red" : "yellow";
			game.PREFAB_DUCKS[lane] = Engine.Make_Prefab(duck.gameObject);
			game.SPAWN_POINTS[lane] = Make("SPAWN_" + lane).transform;
			// Spawn points are one unit apart across x, from -1.5 to 1.5, at z 10.
			game.SPAWN_POINTS[lane].position = new Vector3(lane - 1.5f, 0, 10);
			game.A_GLITTER_BOMB_SCRIPTS[lane] = Fill(Add<TR_GlitterBomb>("GLITTER_" + lane));
		}

		TR_Menu menu = Fill(Add<TR_Menu>("MENU"));
		// The countdown starts hidden.
		menu.OBJ_COUNTDOWN.active = false;
		menu.A_COUNTDOWN_TEXTURES = Textures("COUNTDOWN", 3);
		Water_And_Sound();
	}
}

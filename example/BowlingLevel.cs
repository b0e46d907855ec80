// The Bowling level: the main menu with its link tiles, the character and ball selection, the lane
// with its pin rack, river and gators, the scorecards and the in-game menus, all seen by the camera
// that TB_Game sits on.
using UnityEngine;

public static partial class Levels
{
	/// <summary>
	/// PlayerPrefs key prefix that both scoreboard tools below are given, so the high-score table
	/// and the in-game table read and write one set of keys.
	/// </summary>
	public const string SCORE_KEY = "tb_high_score";

	/// <summary>
	/// Makes count objects named with a 1-based suffix; for example PLAYER_NUMBER_ with count 4
	/// gives PLAYER_NUMBER_1 to PLAYER_NUMBER_4. The active flag is passed to Make, so false builds
	/// them hidden.
	/// </summary>
	static GameObject[] Objects(string name, int count, Transform parent, bool active)
	{
		GameObject[] objects = new GameObject[count];
		for (int i = 0; i < count; i++) objects[i] = Make(name + (i + 1), parent, active);
		return objects;
	}

	/// <summary>
	/// Uses the same 1-based naming as Objects, but each object carries a TextMesh, and the
	/// TextMeshes are what is returned.
	/// </summary>
	static TextMesh[] Texts(string name, int count, Transform parent)
	{
		TextMesh[] texts = new TextMesh[count];
		for (int i = 0; i < count; i++) texts[i] = Add<TextMesh>(name + (i + 1), parent);
		return texts;
	}

	/// <summary>Ten pins, all named Tiki_Pin2, in a rack.</summary>
	static GameObject Pin_Rack()
	{
		// The rack stands 60 units down the lane on z, and each pin is placed relative to it.
		Tiki_Pins rack = Add<Tiki_Pins>("PINS");
		rack.transform.position = new Vector3(0, 0, 60);
		rack.A_PIN_TRANSFORMS = new Transform[10];
		for (int i = 0; i < 10; i++)
		{
			GameObject pin = Make("Tiki_Pin2", rack.transform);
			// There are four pins to a row and rows are one unit apart: i 0 to 3 give x -1.5,
			// -0.5, 0.5 and 1.5 at z 0; i 4 to 7 repeat those at z 1; i 8 and 9 give x -1.5 and
			// -0.5 at z 2.
			pin.transform.localPosition = new Vector3(i % 4 - 1.5f, 0, i / 4);
			pin.AddComponent<Rigidbody>();
			pin.AddComponent<TB_Audio_Pin>();
			// The array index is the pin number minus one, which the host's knock command relies
			// on.
			rack.A_PIN_TRANSFORMS[i] = pin.transform;
		}
		return rack.gameObject;
	}

	static Scorecard Scorecard(int number)
	{
		Scorecard card = Add<Scorecard>("SCORECARD_" + number);
		// There are ten text slots per row, one for each frame. Fill leaves arrays alone, so these
		// are built here.
		card.A_TEXT_FRAME_MAIN_SCORES = Texts("MAIN_", 10, card.transform);
		card.A_TEXT_FRAME_BALL_1_SCORES = Texts("BALL1_", 10, card.transform);
		card.A_TEXT_FRAME_BALL_2_SCORES = Texts("BALL2_", 10, card.transform);
		card.OBJ_3F_DISPLAY_PARENT = Make("OBJ_3F_DISPLAY_PARENT", card.transform);
		// The three-frame view: a slot each for frames 1, 2, the current one and the tenth.
		card.A_TEXT_3F_MAIN_SCORES = new TextMesh[4];
		card.A_TEXT_3F_BALL_1_SCORES = new TextMesh[4];
		card.A_TEXT_3F_BALL_2_SCORES = new TextMesh[4];
		for (int i = 0; i < 4; i++)
		{
			Transform slot = Make("SLOT_" + (i + 1), card.OBJ_3F_DISPLAY_PARENT.transform).transform;
			card.A_TEXT_3F_MAIN_SCORES[i] = Add<TextMesh>("3F_MAIN", slot);
			card.A_TEXT_3F_BALL_1_SCORES[i] = Add<TextMesh>("3F_BALL1", slot);
			card.A_TEXT_3F_BALL_2_SCORES[i] = Add<TextMesh>("3F_BALL2", slot);
		}
		// Fill runs after the arrays and the 3F parent are set, because it only fills fields that
		// are still null.
		Fill(card);
		// The card starts hidden, together with all its children.
		card.gameObject.SetActiveRecursively(false);
		return card;
	}

	/// <summary>A character: TB_Character and TB_Player, its clips and the hand that holds the ball.</summary>
	static GameObject Character(int number)
	{
		GameObject character = Make("CHAR_" + number);
		Animation clips = character.AddComponent<Animation>();
		// Each clip lasts one second; the Animation class uses that length to time a clip queued
		// after it.
		foreach (string clip in new[] {"idle", "cheer1", "set_position", "bowl"}) clips.AddClip(clip, 1);
		TB_Character script = character.AddComponent<TB_Character>();
		script.TRANS_BALL_IN_HAND_LOC = Make("TRANS_BALL_IN_HAND_LOC", character.transform).transform;
		script.TRANS_BALL_IN_HAND_LOC.localPosition = new Vector3(0.5f, 1, 0.5f);
		character.AddComponent<TB_Player>();
		return Engine.Make_Prefab(character);
	}

	static void Bowling_Level()
	{
		Transform camera = Camera_Rig();
		// The camera's parent rig, not the camera itself, is raised to y 12.
		camera.parent.position = new Vector3(0, 12, 0);

		TB_Game game = camera.gameObject.AddComponent<TB_Game>();
		game.A_PLAYER_WAIT_LOCATIONS = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			game.A_PLAYER_WAIT_LOCATIONS[i] = Make("WAIT_" + (i + 1)).transform;
			// Wait spots run left to right 1.5 apart: x -8, -6.5, -5 and -3.5, all at z -20.
			game.A_PLAYER_WAIT_LOCATIONS[i].position = new Vector3(-8 + i * 1.5f, 0, -20);
		}
		game.A_PLAYER_NUMBERS = Objects("PLAYER_NUMBER_", 4, camera, false);
		game.A_SCORECARD_SCRIPTS = new Scorecard[4];
		for (int i = 0; i < 4; i++) game.A_SCORECARD_SCRIPTS[i] = Scorecard(i + 1);
		// This first rack stays in the level as built; a second one is built for the pins prefab.
		Pin_Rack();
		game.PREFAB_PINS = Engine.Make_Prefab(Pin_Rack());
		game.PREFAB_FX_EXPLOSION = Engine.Make_Prefab(Make("FX_EXPLOSION"));
		game.PREFAB_STRIKE_FX = Engine.Make_Prefab(Make("STRIKE_FX"));
		game.EMITTER_FX_FLAMES = new ParticleEmitter[2];
		game.TRANS_EXPLOSION_SPAWNS = new Transform[2];
		for (int i = 0; i < 2; i++)
		{
			game.EMITTER_FX_FLAMES[i] = Add<ParticleEmitter>("FLAMES_" + (i + 1));
			game.TRANS_EXPLOSION_SPAWNS[i] = Make("EXPLOSION_SPAWN_" + (i + 1)).transform;
		}
		game.OBJ_QUIT_POPUP = Make("OBJ_QUIT_POPUP", camera);
		game.OBJ_B_QUIT_YES = Make("OBJ_B_QUIT_YES", game.OBJ_QUIT_POPUP.transform);
		game.OBJ_B_QUIT_NO = Make("OBJ_B_QUIT_NO", game.OBJ_QUIT_POPUP.transform);
		game.OBJ_QUIT_POPUP.SetActiveRecursively(false);
		game.TRANS_IN_GAME_DISPLAY = Make("TRANS_IN_GAME_DISPLAY", camera).transform;
		game.TRANS_IN_GAME_DISPLAY.localPosition = new Vector3(-3, 0, 0);
		// Both tools are filled before their prefix and score slots are set, because Fill does not
		// handle a float array.
		game.S_SCOREBOARD_TOOL = Fill(Add<ScoreboardTool>("HIGH_SCORES"));
		game.S_SCOREBOARD_TOOL_INGAME = Fill(Add<ScoreboardTool>("INGAME_SCORES", game.TRANS_IN_GAME_DISPLAY));
		foreach (ScoreboardTool tool in new[] {game.S_SCOREBOARD_TOOL, game.S_SCOREBOARD_TOOL_INGAME})
		{
			tool.SCORE_KEY_PREFIX = SCORE_KEY;
			tool.a_scores = new float[5];
		}
		// Fill has to run before the hide list below, since most of those fields are null until
		// Fill creates their objects.
		Fill(game);
		foreach (GameObject hidden in new[] {game.OBJ_WINNER, game.OBJ_PLAYER_TEXT, game.OBJ_FLICK_TO_BOWL, game.OBJ_STRIKE_GUI, game.OBJ_SPARE_GUI,
			game.OBJ_GUTTERBALL_GUI, game.OBJ_CHOOSE_POSITION, game.TRANS_CHAR_PLACEMENT_LINE.gameObject, game.OBJ_B_GOTO_MAIN_MENU,
			game.OBJ_LEFT_ARROW, game.OBJ_RIGHT_ARROW, game.OBJ_ARROWS_MESSAGE})
			hidden.active = false;

		TB_MainMenu menu = Add<TB_MainMenu>("MAIN_MENU");
		Fill(menu);
		GameObject[] tiles = {menu.productLinkOne, menu.productLinkTwo, menu.productLinkThree, menu.productLinkFour};
		// Tile n gets linkNum n, from 1 to 4.
		for (int i = 0; i < 4; i++) tiles[i].AddComponent<LoadLink>().linkNum = i + 1;

		TB_Selection_Screen selection = Add<TB_Selection_Screen>("SELECTION");
		selection.OBJ_CHAR_SPAWN_PARENT = Make("OBJ_CHAR_SPAWN_PARENT");
		selection.TRANS_CAROUSEL = Make("TRANS_CAROUSEL", selection.OBJ_CHAR_SPAWN_PARENT.transform).transform;
		selection.OBJ_BALL_SPAWN_PARENT = Make("OBJ_BALL_SPAWN_PARENT");
		selection.A_CHAR_SPAWNS = new Transform[5];
		selection.A_CHAR_PREFABS = new GameObject[5];
		selection.A_BALL_SPAWNS = new Transform[5];
		selection.A_BALL_PREFABS = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			// Slot i faces the camera when the carousel has turned i * 72 degrees.
			Transform spawn = Make("CHAR_SPAWN_" + (i + 1), selection.TRANS_CAROUSEL).transform;
			// Slots sit on a circle of radius 5 around the carousel. Slot 0 is at (0, 0, -5) and
			// each next slot is 72 degrees further round, so five slots close the circle.
			spawn.localPosition = Quaternion.Euler(0, -72 * i, 0) * new Vector3(0, 0, -5);
			selection.A_CHAR_SPAWNS[i] = spawn;
			selection.A_CHAR_PREFABS[i] = Character(i + 1);
			selection.A_BALL_SPAWNS[i] = Make("BALL_SPAWN_" + (i + 1), selection.OBJ_BALL_SPAWN_PARENT.transform).transform;
			// Ball spawns stand in a row 2 apart, x -4 to 4, at y -66 and z -160.
			selection.A_BALL_SPAWNS[i].position = new Vector3(i * 2 - 4, -66, -160);
			GameObject ball = Make("BALL_" + (i + 1));
			ball.AddComponent<Rigidbody>();
			ball.AddComponent<TB_Ball>();
			selection.A_BALL_PREFABS[i] = Engine.Make_Prefab(ball);
		}
		selection.A_PLAYER_NUMBERS = Objects("SELECT_NUMBER_", 4, selection.transform, false);
		// Fill runs after the arrays and parents are set, so only the remaining fields get
		// placeholders; the hide list below needs those.
		Fill(selection);
		foreach (GameObject hidden in new[] {selection.PLAYER_TEXT_TEXTURE, selection.OBJ_B_SPIN_LEFT, selection.OBJ_B_SPIN_RIGHT, selection.OBJ_B_DONE, selection.OBJ_B_BACK})
			hidden.active = false;

		TB_Sound sound = Add<TB_Sound>("TB_SOUND");
		// The AudioSource goes on the sound object itself and is added before Fill.
		sound.gameObject.AddComponent<AudioSource>();
		Fill(sound);

		// The lane floor, the river beside it and the two gators in it.
		Fill(Add<Audio_Rolling>("LANE"));
		Add<TB_River>("RIVER").gameObject.AddComponent<Rigidbody>();
		for (int side = 0; side < 2; side++)
		{
			TB_Gator gator = Add<TB_Gator>(side == 0 ? "LEFT_GATOR" : "RIGHT_GATOR");
			// Side 0 is the left gator at x -8 and side 1 the right one at x 8, both at z 30.
			gator.LEFT_OR_RIGHT = side;
			// Make gives every object a Collider, and here that collider is made a trigger.
			gator.collider.isTrigger = true;
			gator.transform.position = new Vector3(side == 0 ? -8 : 8, 0, 30);
			// This is set before Fill, so Fill leaves it pointing at the gator's own transform.
			gator.TRANS_GATOR = gator.transform;
			Fill(gator);
		}

		Fill(Add<TB_Post_Game_Menu>("POST_GAME_MENU"));
	}
}

// The iPad level: the menu with its four seat rows, a croc, button and scoreboard per seat, the
// monkey, the balls, the sounds and the iPad game class.
using UnityEngine;

public static partial class Levels
{
	/// <summary>
	/// The number of balls the iPad level places; Balls names them BALL_1 to BALL_5.
	/// </summary>
	public const int IPAD_BALLS = 5;

	static void iPad_Level()
	{
		Transform camera = Camera_Rig();

		// Fill runs before the countdown is hidden, because OBJ_COUNTDOWN only exists once Fill
		// has created it.
		iPadGame game = Fill(Add<iPadGame>("GAME"));
		game.OBJ_COUNTDOWN.active = false;
		game.A_COUNTDOWN_TEXTURES = Textures("COUNTDOWN", 3);
		game.A_SCOREBOARD_SCRIPTS = new iPadScoreboard[4];
		game.A_TRANS_PLAYER_SCOREBOARDS = new Transform[4];

		iPadMainMenu menu = Add<iPadMainMenu>("MAIN_MENU");
		menu.TRANS_CAMERA = camera;
		// These are set before Fill, so Fill keeps their values.
		menu.PREFAB_DUCK_ICON = Engine.Make_Prefab(Make("DUCK_ICON"));
		Fill(menu);
		menu.A_TEXTURE_GATORS = Textures("GATOR", 5);
		menu.A_TEXTURE_SWATCHES = Textures("SWATCH", 4);
		menu.OBJ_FULL_VER_MESSAGE.active = false;
		menu.TRANS_VS_MODE_MENU.localPosition = new Vector3(50, 0, 0);
		// Both end-of-game buttons start off to the side at x 100; iPadGame.Game_Over moves them
		// in to x -1.24 and 1.24.
		menu.OBJ_GOTO_MAIN_MENU.transform.localPosition = new Vector3(100, 0, 0);
		menu.OBJ_T_PLAY_AGAIN.transform.localPosition = new Vector3(100, 0, 0);

		iPadPlayerSetup[] seats = new iPadPlayerSetup[4];
		for (int i = 0; i < 4; i++)
		{
			int number = i + 1;
			iPadScoreboard board = Fill(Add<iPadScoreboard>("SCOREBOARD_" + number));
			board.OBJ_RESULT.active = false;
			board.TRANS_RESULT = board.OBJ_RESULT.transform;
			board.TEXTURE_RESULTS = Textures("RESULT", 2);
			game.A_SCOREBOARD_SCRIPTS[i] = board;
			game.A_TRANS_PLAYER_SCOREBOARDS[i] = board.transform;

			iPadCrocHead head = Croc<iPadCrocHead>("_" + number);
			iPadPlayerButton button = Add<iPadPlayerButton>("BUTTON_" + number);
			button.PLAYER_NUMBER = number;
			// Croc builds PLAYER_n, then NECK_n under it, then HEAD_n under the neck, so the
			// head's parent is the neck and its grandparent is the player root.
			button.TRANS_PLAYER = head.transform.parent.parent;
			button.NECK_TRANSFORM = head.transform.parent;
			button.TRANS_HEAD_PIVIT_AXIS = head.transform;
			button.OBJ_NECK = head.transform.parent.gameObject;
			// BODY_n is looked up by name among active objects; the match is the one Croc just
			// made.
			button.OBJ_BODY = Host.Find("BODY_" + number);
			head.m_button_script = button;
			head.S_MY_SCOREBOARD = board;

			seats[i] = Add<iPadPlayerSetup>("SEAT_" + number);
			seats[i].PLAYER_NUMBER = number;
			seats[i].S_THIS_PLAYER_BUTTON = button;
			seats[i].TRANS_THIS_PLAYER = seats[i].transform;
			// Fill runs after the fields above are set, so they are kept.
			Fill(seats[i]);
		}
		// iPadGame.Seat_Button reaches each seat's button through these four fields, so seat n
		// must be the one wired to S_PLAYER_n_SETUP.
		menu.S_PLAYER_1_SETUP = seats[0];
		menu.S_PLAYER_2_SETUP = seats[1];
		menu.S_PLAYER_3_SETUP = seats[2];
		menu.S_PLAYER_4_SETUP = seats[3];

		Monkey_Object<iPadMonkey>();
		Balls(IPAD_BALLS);
		Fill(Add<Sound>("SOUND"));
	}

	/// <summary>A croc: PLAYER (the body root that turns) with BODY and NECK (that lunges), and the HEAD that eats on the neck.</summary>
	static T Croc<T>(string suffix) where T : MonoBehaviour, new()
	{
		GameObject player = Make("PLAYER" + suffix);
		Make("BODY" + suffix, player.transform);
		GameObject neck = Make("NECK" + suffix, player.transform);
		// The neck sits 2.1 units behind the player root on z.
		neck.transform.localPosition = new Vector3(0, 0, -2.1f);
		T head = Add<T>("HEAD" + suffix, neck.transform);
		head.collider.isTrigger = true;
		return head;
	}

	/// <summary>The monkey with its clips idle, danceEnter and danceLoop.</summary>
	static T Monkey_Object<T>() where T : MonoBehaviour, new()
	{
		GameObject monkey = Make("MONKEY");
		Animation clips = monkey.AddComponent<Animation>();
		// Each clip lasts one second.
		clips.AddClip("idle", 1);
		clips.AddClip("danceEnter", 1);
		clips.AddClip("danceLoop", 1);
		return monkey.AddComponent<T>();
	}

	static void Balls(int count)
	{
		for (int i = 1; i <= count; i++)
		{
			GameObject ball = Make("BALL_" + i);
			// Balls alternate across z: ball 1 is at (-2, 0.5, 0.5), ball 2 at (-1, 0.5, -0.5),
			// and so on, with x rising by one each time.
			ball.transform.position = new Vector3(i - 3, 0.5f, (i % 2) - 0.5f);
			ball.AddComponent<Rigidbody>().useGravity = false;
			ball.AddComponent<Ball>();
		}
	}
}

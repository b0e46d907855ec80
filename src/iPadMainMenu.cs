/*
 * Runs the title and setup screens. Start loads saved preferences, applies the ad layout and solo
 * camera framing, and restarts the previous mode at once when State.play_again_mode is 1 or 2.
 * Update does three jobs: it spins the camera's parent while the menu is shown; it animates the
 * camera from the round-start pose back to the mode's framing after a game begins; and it raycasts
 * the first touch or mouse press, turning press phases into Button_Down, Button_Up or
 * Button_Cancel. Button_Up compares the touched object with the inspector-assigned buttons and
 * swaps menus by sliding their transforms along x. Shared game state lives in the static State
 * class, which Awake registers this script into.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class iPadMainMenu : MonoBehaviour
{
	private bool m_original_button_cancelled;

	public iPadPlayerSetup S_PLAYER_1_SETUP;

	public iPadPlayerSetup S_PLAYER_2_SETUP;

	public iPadPlayerSetup S_PLAYER_3_SETUP;

	public iPadPlayerSetup S_PLAYER_4_SETUP;

	public Transform TRANS_CAMERA;

	/// <summary>
	/// Solo framing; Setup_Solo_Mode also makes it the pose the start animation returns to.
	/// </summary>
	private Vector3 ONE_P_CAMERA_POSITION = new Vector3(0f, 8.82f, -10.33f);

	private Vector3 ONE_P_CAMERA_ANGLES = new Vector3(39f, 0f, 0f);

	/// <summary>
	/// Pitch that the second phase of the start animation eases down to.
	/// </summary>
	private Vector3 ONE_P_CAMERA_ANGLES_NEW_ROTATION = new Vector3(39f, 0f, 0f);

	/// <summary>
	/// Local pose under the camera's parent, used instead of the start animation in all-CPU versus
	/// games.
	/// </summary>
	private Vector3 ALL_CPU_CAMERA_POS = new Vector3(8.686f, 5.059f, -5.014f);

	private Vector3 ALL_CPU_CAMERA_ANGLES = new Vector3(45f, 300f, 0f);

	public GameObject OBJ_B_SOLO_GAME;

	public GameObject OBJ_B_VS_GAME;

	public GameObject OBJ_B_BACK_TO_MAIN_FROM_VS_SETUP;

	public GameObject OBJ_B_START_GAME_IN_VS_SETUP;

	public Transform TRANS_MAIN_MENU;

	public Transform TRANS_VS_MODE_MENU;

	public TextMesh TEXT_BEST_SOLO_TIME;

	public GameObject OBJ_GOTO_MAIN_MENU;

	public GameObject OBJ_T_BEST_SOLO_LABEL;

	public GameObject OBJ_T_PLAY_AGAIN;

	public Transform TRANS_CHILD_CAMERA;

	public Texture[] A_TEXTURE_GATORS;

	public Texture[] A_TEXTURE_SWATCHES;

	public Material A_MAT_PLAYER_SELECTED;

	public Material A_MAT_PLAYER_UNSELECTED;

	public Material A_MAT_CPU_SELECTED;

	public Material A_MAT_CPU_UNSELECTED;

	public GameObject PREFAB_DUCK_ICON;

	public GameObject OBJ_B_UPGRADE;

	public GameObject OBJ_B_GET_FULL;

	public GameObject OBJ_B_FULL_BACK_TO_MAIN;

	public GameObject OBJ_FULL_VER_MESSAGE;

	public Texture TEXTURE_LOCK;

	private Color NOT_SELECTED_TEXT_COLOR = Color.white;

	private Color SELECTED_COLOR = new Color(0f, 1f, 0f);

	private bool m_spinning_camera_in_menu = true;

	private GameObject m_selected_mode_object;

	/// <summary>
	/// Each ADS table is indexed by the flag passed to Ads_Setup, so only 0 and 1 are valid
	/// indexes.
	/// </summary>
	private float[] ADS_SOLO_TIMER_Y = new float[2] { 2.93453f, 2.4f };

	private float[] ADS_PLAYER2_SCOREBOARD_Y = new float[2] { 3f, 0.3186783f };

	private float[] ADS_BEST_SOLO_LABEL_Y = new float[2] { 3.1f, 2.73f };

	private float[] ADS_BEST_SOLO_VALUE_Y = new float[2] { 2.8f, 2.43f };

	private float[] ADS_MAIN_MENU_Y = new float[2] { 0f, -0.264f };

	private Vector3[] ADS_TWO_P_CAMERA_POSITION = new Vector3[2]
	{
		new Vector3(0f, 10f, 0f),
		new Vector3(0f, 11.716f, 1.955f)
	};

	/// <summary>
	/// Pose the camera jumps to when a round starts; Update then moves it back toward the mode's
	/// framing.
	/// </summary>
	private Vector3 ROUND_STARTING_CAMERA_POS = new Vector3(8f, 3f, 1.2f);

	private Vector3 ROUND_STARTING_CAMERA_ANGLES = new Vector3(20f, 270f, 0f);

	/// <summary>
	/// Per-second velocity, (round-start pose minus mode pose) times GAME_STARTING_CAM_MOVE_SPEED;
	/// Update applies it negated. Solo: ((8,3,1.2)-(0,8.82,-10.33))*0.6 = (4.8,-3.492,6.918), so x
	/// falls from 8 to 0 in about 1.67 s.
	/// </summary>
	private Vector3 m_starting_camera_pos_speed;

	private Vector3 m_starting_camera_angles_speed;

	/// <summary>
	/// Negative, so the angle velocity points from the round-start angles back toward the mode
	/// angles. Solo: ((20,270,0)-(39,0,0))*-0.2 = (3.8,-54,0).
	/// </summary>
	private float GAME_STARTING_CAM_ROTATE_SPEED = -0.2f;

	private float GAME_STARTING_CAM_MOVE_SPEED = 0.6f;

	private bool m_moving_camera_at_start;

	private bool m_moving_camera_at_start_new_rotation;

	private float m_final_camera_position_x;

	private float m_final_camera_angle_x;

	/// <summary>
	/// Update snaps the camera to this pose once its x reaches this x, ending the first animation
	/// phase.
	/// </summary>
	private Vector3 m_final_cam_start_position;

	private Vector3 m_final_cam_start_angles;

	public TextMesh iap_test_text;

	/// <summary>
	/// Sets only the y of the solo timer, best-time value, best-time label and main menu from the
	/// ADS tables, keeping x and z. It also stores the versus camera position that Setup_Vs_Mode
	/// reads later.
	/// </summary>
	public void Ads_Setup(int ads_enabled)
	{
		// Transform positions are Vector3 values, so each one is read, edited and written back.
		Vector3 localPosition = State.ipad_game_script.TEXT_SINGLE_PLAYER_TIMER.transform.localPosition;
		localPosition.y = ADS_SOLO_TIMER_Y[ads_enabled];
		State.ipad_game_script.TEXT_SINGLE_PLAYER_TIMER.transform.localPosition = localPosition;
		Vector3 localPosition2 = TEXT_BEST_SOLO_TIME.transform.localPosition;
		localPosition2.y = ADS_BEST_SOLO_VALUE_Y[ads_enabled];
		TEXT_BEST_SOLO_TIME.transform.localPosition = localPosition2;
		Vector3 localPosition3 = OBJ_T_BEST_SOLO_LABEL.transform.localPosition;
		localPosition3.y = ADS_BEST_SOLO_LABEL_Y[ads_enabled];
		OBJ_T_BEST_SOLO_LABEL.transform.localPosition = localPosition3;
		Vector3 localPosition4 = TRANS_MAIN_MENU.localPosition;
		localPosition4.y = ADS_MAIN_MENU_Y[ads_enabled];
		TRANS_MAIN_MENU.localPosition = localPosition4;
		State.two_player_camera_position = ADS_TWO_P_CAMERA_POSITION[ads_enabled];
	}

	public void Start()
	{
		State.Load_Prefs();
		// Fixed at 0 here, so the first entry of every ADS table is used.
		int ads_enabled = 0;
		Ads_Setup(ads_enabled);
		Vector3 localPosition = transform.localPosition;
		localPosition.x = 0f;
		transform.localPosition = localPosition;
		// Setup_Solo_Mode also makes State.game_mode 1, the default until versus is chosen.
		m_selected_mode_object = OBJ_B_SOLO_GAME;
		Setup_Solo_Mode();
		// Overrides the solo framing with the menu view; while spinning, Update also pins local z
		// at -5.
		TRANS_CAMERA.position = new Vector3(0f, 5f, 0f);
		TRANS_CAMERA.eulerAngles = new Vector3(25f, 0f, 0f);
		// Best solo time comes from pref "high_score0", or 30 when none is stored.
		TEXT_BEST_SOLO_TIME.text = GenTools.Truncate_Number_Two_Digits(GenTools.Get_Pref("high_score0", 30f));
		Set_Render_Queues();
		Set_Text_Color();
		// Play_Again sets play_again_mode before reloading the scene: 1 restarts solo, 2 restarts
		// versus, and any other value leaves the menu showing.
		if (State.play_again_mode == 1)
		{
			Setup_Solo_Mode();
			Start_Game_Button();
		}
		else
		{
			if (State.play_again_mode != 2)
			{
				return;
			}
			// Code before the coroutine's first yield runs right away, so game_mode is already 2
			// and the camera targets are set when Start_Game_Button runs.
			StartCoroutine_Auto(Setup_Vs_Mode());
			Start_Game_Button();
			// Play_Again does not call State.Reset_Duck_Win_Icons, so earned icons are rebuilt
			// here, numbered from 1 for each scoreboard.
			for (int i = 0; i < State.ipad_game_script.A_SCOREBOARD_SCRIPTS.Length; i++)
			{
				for (int j = 0; j < State.duck_win_icons_per_player[i]; j++)
				{
					State.ipad_game_script.A_SCOREBOARD_SCRIPTS[i].Add_Duck_Win_Icon(j + 1);
				}
			}
		}
	}

	public void Set_Text_Color()
	{
		TEXT_BEST_SOLO_TIME.gameObject.renderer.material.color = NOT_SELECTED_TEXT_COLOR;
		OBJ_T_PLAY_AGAIN.gameObject.renderer.material.color = NOT_SELECTED_TEXT_COLOR;
		OBJ_T_BEST_SOLO_LABEL.gameObject.renderer.material.color = NOT_SELECTED_TEXT_COLOR;
	}

	public void Set_Render_Queues()
	{
		// Higher queues draw later, so these menu materials render over the scene.
		int render_queue = 12000;
		OBJ_B_SOLO_GAME.renderer.material.renderQueue = render_queue;
		OBJ_B_VS_GAME.renderer.material.renderQueue = render_queue;
		TEXT_BEST_SOLO_TIME.renderer.material.renderQueue = render_queue;
		OBJ_T_PLAY_AGAIN.renderer.material.renderQueue = render_queue;
		OBJ_T_BEST_SOLO_LABEL.renderer.material.renderQueue = render_queue;
	}

	/// <summary>
	/// Makes State.game_mode 1 and places the camera at the solo framing. It also precomputes the
	/// start-animation velocities and end pose from that framing, which Start_Game_Button and
	/// Update then use.
	/// </summary>
	public void Setup_Solo_Mode()
	{
		State.game_mode = 1;
		TRANS_CAMERA.position = ONE_P_CAMERA_POSITION;
		TRANS_CAMERA.eulerAngles = ONE_P_CAMERA_ANGLES;
		m_starting_camera_pos_speed = (ROUND_STARTING_CAMERA_POS - ONE_P_CAMERA_POSITION) * GAME_STARTING_CAM_MOVE_SPEED;
		m_starting_camera_angles_speed = (ROUND_STARTING_CAMERA_ANGLES - ONE_P_CAMERA_ANGLES) * GAME_STARTING_CAM_ROTATE_SPEED;
		m_final_cam_start_position = ONE_P_CAMERA_POSITION;
		m_final_cam_start_angles = ONE_P_CAMERA_ANGLES;
	}

	/// <summary>
	/// Makes State.game_mode 2, slides the versus menu in to x 0 and the main menu out to x 50, and
	/// resets each of the four player setups. The camera goes straight overhead at
	/// State.two_player_camera_position.
	/// </summary>
	public IEnumerator Setup_Vs_Mode()
	{
		State.game_mode = 2;
		Vector3 localPosition = TRANS_VS_MODE_MENU.localPosition;
		localPosition.x = 0f;
		TRANS_VS_MODE_MENU.localPosition = localPosition;
		Vector3 localPosition2 = TRANS_MAIN_MENU.localPosition;
		localPosition2.x = 50f;
		TRANS_MAIN_MENU.localPosition = localPosition2;
		S_PLAYER_1_SETUP.Setup_Vs_Mode();
		S_PLAYER_2_SETUP.Setup_Vs_Mode();
		S_PLAYER_3_SETUP.Setup_Vs_Mode();
		S_PLAYER_4_SETUP.Setup_Vs_Mode();
		TRANS_CAMERA.position = State.two_player_camera_position;
		TRANS_CAMERA.eulerAngles = new Vector3(90f, 0f, 0f);
		// When State.all_cpu_game is false, the start animation is aimed at the overhead versus
		// pose.
		if (!State.all_cpu_game || State.game_mode == 1)
		{
			m_starting_camera_pos_speed = (ROUND_STARTING_CAMERA_POS - State.two_player_camera_position) * GAME_STARTING_CAM_MOVE_SPEED;
			m_starting_camera_angles_speed = (ROUND_STARTING_CAMERA_ANGLES - new Vector3(90f, 0f, 0f)) * GAME_STARTING_CAM_ROTATE_SPEED;
			m_final_cam_start_position = State.two_player_camera_position;
			m_final_cam_start_angles = new Vector3(90f, 0f, 0f);
		}
		// After a 0.1 s wait the two versus-setup buttons get queue 12000 so they draw on top.
		yield return new WaitForSeconds(0.1f);
		OBJ_B_BACK_TO_MAIN_FROM_VS_SETUP.renderer.material.renderQueue = 12000;
		OBJ_B_START_GAME_IN_VS_SETUP.renderer.material.renderQueue = 12000;
	}

	/// <summary>
	/// Starts from true and becomes false at the first slot whose ipad_cpu_or_player is 1 and whose
	/// team number is nonzero. An empty array leaves it true.
	/// </summary>
	public void All_CPU_Check_And_Set()
	{
		State.all_cpu_game = true;
		for (int i = 0; i < State.ipad_cpu_or_player.Length; i++)
		{
			if (State.ipad_cpu_or_player[i] == 1 && State.ipad_player_team_numbers[i] != 0)
			{
				State.all_cpu_game = false;
				break;
			}
		}
	}

	public void Go_To_Main_Menu()
	{
		// Acts only after a game has ended; it clears statics and win icons, then reloads this
		// game's level.
		if (State.game_over)
		{
			State.Reset_Static_Vars();
			State.Reset_Duck_Win_Icons();
			Application.LoadLevel(State.this_game);
		}
	}

	public void Play_Again()
	{
		if (State.game_over)
		{
			// The mode is read before Reset_Static_Vars and stored in play_again_mode, so Start in
			// the reloaded scene restarts the same mode.
			int game_mode = State.game_mode;
			State.Reset_Static_Vars();
			State.play_again_mode = game_mode;
			Application.LoadLevel(State.this_game);
		}
	}

	public void Start_Game_Button()
	{
		// This must come first, because Setup_Vs_Mode and the branch below both read all_cpu_game.
		All_CPU_Check_And_Set();
		if (State.game_mode == 2)
		{
			// The synchronous part recomputes the animation targets with the all-CPU result just
			// set. The camera pose it writes is overwritten right below.
			StartCoroutine_Auto(Setup_Vs_Mode());
		}
		TRANS_CAMERA.position = ROUND_STARTING_CAMERA_POS;
		TRANS_CAMERA.eulerAngles = ROUND_STARTING_CAMERA_ANGLES;
		Vector3 position = TRANS_MAIN_MENU.position;
		// Both menus move to x 100 to leave the view; the main menu moves in world space, the
		// versus menu in local space.
		position.x = 100f;
		TRANS_MAIN_MENU.position = position;
		Vector3 localPosition = TRANS_VS_MODE_MENU.localPosition;
		localPosition.x = 100f;
		TRANS_VS_MODE_MENU.localPosition = localPosition;
		State.ipad_game_script.StartCoroutine_Auto(State.ipad_game_script.Start_Game());
		m_spinning_camera_in_menu = false;
		// All-CPU versus games get a fixed view; every other game starts Update's two-phase camera
		// animation.
		if (State.all_cpu_game && State.game_mode != 1)
		{
			Set_Cam_For_All_CPU_Game();
		}
		else
		{
			m_moving_camera_at_start = true;
		}
	}

	public void Set_Cam_For_All_CPU_Game()
	{
		TRANS_CAMERA.localPosition = ALL_CPU_CAMERA_POS;
		// Zeroes the rotation the menu spin left on the parent, so the local pose always gives the
		// same view.
		TRANS_CAMERA.parent.eulerAngles = new Vector3(0f, 0f, 0f);
		TRANS_CAMERA.localEulerAngles = ALL_CPU_CAMERA_ANGLES;
	}

	public void Button_Up(GameObject touched_object)
	{
		// Update calls this only when a press ends on the object it began on. Dispatch compares
		// references, and the first match returns.
		Button_Cancel(touched_object);
		if (touched_object == OBJ_B_SOLO_GAME)
		{
			m_spinning_camera_in_menu = false;
			Setup_Solo_Mode();
			Start_Game_Button();
			return;
		}
		if (touched_object == OBJ_B_VS_GAME)
		{
			m_spinning_camera_in_menu = false;
			StartCoroutine_Auto(Setup_Vs_Mode());
			return;
		}
		if (touched_object == OBJ_GOTO_MAIN_MENU)
		{
			State.Save_Prefs();
			Go_To_Main_Menu();
			return;
		}
		if (touched_object == OBJ_T_PLAY_AGAIN)
		{
			State.Save_Prefs();
			Play_Again();
			return;
		}
		if (touched_object == OBJ_B_BACK_TO_MAIN_FROM_VS_SETUP)
		{
			Vector3 localPosition = TRANS_MAIN_MENU.localPosition;
			localPosition.x = 0f;
			TRANS_MAIN_MENU.localPosition = localPosition;
			Vector3 localPosition2 = TRANS_VS_MODE_MENU.localPosition;
			localPosition2.x = 50f;
			TRANS_VS_MODE_MENU.localPosition = localPosition2;
			return;
		}
		if (touched_object == OBJ_B_START_GAME_IN_VS_SETUP)
		{
			// Versus starts only if at least one slot has a nonzero team number; otherwise the tap
			// does nothing.
			foreach (int team_number in State.ipad_player_team_numbers)
			{
				if (team_number != 0)
				{
					Start_Game_Button();
					break;
				}
			}
			return;
		}
		// A true Is_Member_Button ends dispatch; for players 3 and 4 it also shows the
		// full-version message, which a tap on it hides.
		if (S_PLAYER_1_SETUP.Is_Member_Button(touched_object))
		{
			return;
		}
		if (S_PLAYER_2_SETUP.Is_Member_Button(touched_object))
		{
			return;
		}
		if (S_PLAYER_3_SETUP.Is_Member_Button(touched_object))
		{
			OBJ_FULL_VER_MESSAGE.active = true;
			OBJ_FULL_VER_MESSAGE.renderer.material.renderQueue = 12000;
			return;
		}
		if (S_PLAYER_4_SETUP.Is_Member_Button(touched_object))
		{
			OBJ_FULL_VER_MESSAGE.active = true;
			OBJ_FULL_VER_MESSAGE.renderer.material.renderQueue = 12000;
			return;
		}
		if (touched_object == OBJ_FULL_VER_MESSAGE)
		{
			OBJ_FULL_VER_MESSAGE.active = false;
			return;
		}
		if (touched_object == OBJ_B_UPGRADE)
		{
			// Upgrade shifts the main menu to x 5; OBJ_B_FULL_BACK_TO_MAIN puts it back at 0.
			Vector3 localPosition3 = TRANS_MAIN_MENU.localPosition;
			localPosition3.x = 5f;
			TRANS_MAIN_MENU.localPosition = localPosition3;
			return;
		}
		if (touched_object == OBJ_B_GET_FULL)
		{
			Application.OpenURL("http://itunes.apple.com/us/app/gobblegator-hd/id369705249?mt=8");
			return;
		}
		if (touched_object == OBJ_B_FULL_BACK_TO_MAIN)
		{
			Vector3 localPosition4 = TRANS_MAIN_MENU.localPosition;
			localPosition4.x = 0f;
			TRANS_MAIN_MENU.localPosition = localPosition4;
		}
	}

	public void Update()
	{
		// Rotates the parent around world up at 15°/s, one turn every 24 s, while z stays pinned
		// so the orbit radius holds.
		if (m_spinning_camera_in_menu)
		{
			Vector3 localPosition = TRANS_CAMERA.localPosition;
			localPosition.z = -5f;
			TRANS_CAMERA.localPosition = localPosition;
			TRANS_CAMERA.parent.Rotate(Vector3.up * Time.deltaTime * 15f, Space.World);
		}
		float deltaTime = Time.deltaTime;
		// First phase: each frame moves the camera by the negated velocity times deltaTime until
		// its x reaches the end pose's x. Mode 3 turns all axes together and adds 60°/s of pitch.
		if (m_moving_camera_at_start)
		{
			TRANS_CAMERA.position += m_starting_camera_pos_speed * -deltaTime;
			if (State.game_mode == 3)
			{
				TRANS_CAMERA.eulerAngles += m_starting_camera_angles_speed * -deltaTime;
				Vector3 eulerAngles = TRANS_CAMERA.eulerAngles;
				eulerAngles.x += deltaTime * 60f;
				TRANS_CAMERA.eulerAngles = eulerAngles;
			}
			else
			{
				Vector3 eulerAngles2 = TRANS_CAMERA.eulerAngles;
				// Solo trace: pitch rises 3.8*3 = 11.4°/s and yaw 54°/s, so in about 1.67 s they
				// go from 20 to 39 and from 270 to 360, matching the end angles.
				eulerAngles2.x += m_starting_camera_angles_speed.x * deltaTime * 3f;
				TRANS_CAMERA.eulerAngles = eulerAngles2;
				Vector3 eulerAngles3 = TRANS_CAMERA.eulerAngles;
				eulerAngles3.y += m_starting_camera_angles_speed.y * -deltaTime;
				TRANS_CAMERA.eulerAngles = eulerAngles3;
				Vector3 eulerAngles4 = TRANS_CAMERA.eulerAngles;
				eulerAngles4.z += m_starting_camera_angles_speed.z * -deltaTime;
				TRANS_CAMERA.eulerAngles = eulerAngles4;
			}
			// Only x is tested and a frame can overshoot, so the full pose is snapped exactly.
			if (TRANS_CAMERA.position.x <= m_final_cam_start_position.x)
			{
				TRANS_CAMERA.position = m_final_cam_start_position;
				TRANS_CAMERA.eulerAngles = m_final_cam_start_angles;
				m_moving_camera_at_start = false;
				m_moving_camera_at_start_new_rotation = true;
			}
		}
		// Second phase: lowers pitch 5°/s until 39°, then clamps. Solo already ends at 39, so it
		// stops on the first frame; a 90° versus pitch takes about 10 s.
		if (m_moving_camera_at_start_new_rotation)
		{
			float pitch = TRANS_CAMERA.eulerAngles.x - deltaTime * 5f;
			if (pitch <= ONE_P_CAMERA_ANGLES_NEW_ROTATION.x)
			{
				Vector3 eulerAngles5 = TRANS_CAMERA.eulerAngles;
				eulerAngles5.x = ONE_P_CAMERA_ANGLES_NEW_ROTATION.x;
				TRANS_CAMERA.eulerAngles = eulerAngles5;
				m_moving_camera_at_start_new_rotation = false;
			}
			else
			{
				Vector3 eulerAngles6 = TRANS_CAMERA.eulerAngles;
				eulerAngles6.x = pitch;
				TRANS_CAMERA.eulerAngles = eulerAngles6;
			}
		}
		if (InputTools.Get_Touch_Count() <= 0)
		{
			return;
		}
		Touch touch = default(Touch);
		// With a mouse, a default Touch is passed and InputTools reads the mouse instead.
		if (!InputTools.is_using_mouse)
		{
			touch = Input.GetTouch(0);
		}
		Vector2 position = InputTools.Get_Position(touch);
		Ray ray = Camera.main.ScreenPointToRay(position);
		RaycastHit hitInfo = default(RaycastHit);
		// On press, whatever the ray hits within 100 units becomes the down button, or null if
		// nothing is hit.
		if (InputTools.Phase_is_Began(touch))
		{
			InputTools.m_down_button = null;
			if (Physics.Raycast(ray, out hitInfo, 100f))
			{
				GameObject gameObject = hitInfo.collider.gameObject;
				InputTools.m_down_button = gameObject;
				Button_Down(gameObject);
			}
		}
		else if (InputTools.Phase_is_Ended(touch))
		{
			// Releasing over the same object fires Button_Up and over another object cancels;
			// releasing over nothing does neither.
			if (Physics.Raycast(ray, out hitInfo, 100f))
			{
				GameObject gameObject2 = hitInfo.collider.gameObject;
				if (gameObject2 == InputTools.m_down_button)
				{
					Button_Up(gameObject2);
				}
				else
				{
					Button_Cancel(InputTools.m_down_button);
				}
			}
		}
		else if (Physics.Raycast(ray, out hitInfo, 100f))
		{
			GameObject gameObject3 = hitInfo.collider.gameObject;
			// While held, dragging off the button cancels it once, and dragging back on re-arms it
			// through Button_Down.
			if (gameObject3 != InputTools.m_down_button)
			{
				if (!InputTools.m_original_button_cancelled)
				{
					Button_Cancel(InputTools.m_down_button);
				}
			}
			else if (InputTools.m_original_button_cancelled)
			{
				Button_Down(gameObject3);
			}
		}
	}

	public void Awake()
	{
		// Awake runs before any Start, so other scripts can reach this one through State from
		// their Start.
		State.ipad_main_menu_script = this;
	}

	public void Button_Cancel(GameObject touched_object)
	{
		// Only sets the shared InputTools flag that Update's drag handling reads.
		InputTools.m_original_button_cancelled = true;
	}

	public void Button_Down(GameObject touched_object)
	{
		InputTools.m_original_button_cancelled = false;
	}

	public void OnApplicationQuit()
	{
		// Preferences are also saved on quit, in addition to the saves before leaving or
		// replaying.
		State.Save_Prefs();
	}

	public void Main()
	{
	}
}

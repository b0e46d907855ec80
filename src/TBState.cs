/*
 * Holds game-wide state in static fields shared by the other scripts: references to the main
 * scripts, the current game setup, the frame and ball counters Scorecard reads, and per-throw hit
 * flags. Reset_Static_Vars restores the setup and counters to new-game values, while script
 * references, timings and hit flags keep their values.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class TBState : MonoBehaviour
{
	public static TB_MainMenu tb_main_menu_script;
	public static TB_Game tb_game_script;
	public static TB_Gator left_gator_script;
	public static TB_Gator right_gator_script;
	public static TB_Selection_Screen TB_selection_screen_script;
	public static Tiki_Pins tiki_pins_script;
	public static TB_Sound sound_script;
	public static string game_type = string.Empty;
	public static int number_of_players = 1;
	public static Array a_player_characters = new Array();
	public static Array a_player_balls = new Array();
	public static int full_version;
	public static int frame_index;
	/// <summary>
	/// Counts from 1; Scorecard handles 1, 2 and, in the tenth frame, 3.
	/// </summary>
	public static int ball_number_this_frame = 1;
	public static UnityEngine.Vector3 pins_starting_position;
	public static UnityEngine.Quaternion pins_starting_rotation;
	public static float celebration_duration = 4;
	public static float celebration_extra_duration = 0.25f;
	public static bool testing_in_editor;
	public static float gutterball_wait_time = 1;
	public static string admob_id_string = "YOUR_ADMOB_PUBLISHER_ID";
	public static bool ball_hit_water;
	public static bool ball_hit_pin;
	
	public TBState()
	{
	}
	
	public static void Reset_Static_Vars()
	{
		game_type = string.Empty;
		number_of_players = 1;
		a_player_characters = new Array();
		a_player_balls = new Array();
		frame_index = 0;
		ball_number_this_frame = 1;
	}
}

/*
 * Static hub shared across scenes. It holds references that scripts register into, game-flow flags
 * and counters, and per-player settings for four slots. Statics keep their values across scene
 * loads, and the counters and flags here are cleared only by Reset_Static_Vars. Save_Prefs and
 * Load_Prefs store the three player arrays in PlayerPrefs, keyed by name plus index.
 */
using UnityEngine;
using System;

[Serializable]
public class State : MonoBehaviour {

	// ==============================================================================
	public static iPadGame			ipad_game_script;
	public static iPadMonkey		ipad_monkey_script;
	public static iPadMainMenu		ipad_main_menu_script;
	public static int	vs_mode_state;
	public static bool all_cpu_game;

	// =============
	public static string this_game 				= "Bowling";
	public static int[] ipad_player_team_numbers 	= new int[]{1, 2, 0, 0};
	public static int[] ipad_players_active 	= new int[]{1, 1, 1, 1};
	public static int[] ipad_cpu_or_player 		= new int[]{1, 0, 0, 0};
	public static int[] duck_win_icons_per_player = new int[4];

	public static void Reset_Duck_Win_Icons () {
		// A new zeroed array replaces the old one, so code still holding the old array reference
		// does not see the reset.
		duck_win_icons_per_player = new int[4];
	}

	// =============
	public static Monkey			monkey_script;
	/// <summary>
	/// Ball adds one per spawn and iPadCrocHead subtracts one per eaten ball.
	/// </summary>
	public static int				balls_in_the_game 		= 0;
	public static int				game_mode				= 1;
	public static Game				game_script;
	
	public static Sound				sound_script;
	public static bool				game_in_progress		= false;
	public static bool				game_over 				= false;

	// =============
	public static Vector3			two_player_camera_position;
	
	// =============
	public static int				play_again_mode			= 0;
	
	public static int				full_version			= 0;

	// =============
	public static TR_Game			TR_game_script;
	public static TR_Menu			TR_menu_script;

	// ========================================================================
	public static void Reset_Static_Vars () {
		balls_in_the_game 		= 0;
		game_mode				= 1;
		game_in_progress		= false;
		game_over 				= false;
		play_again_mode 		= 0;
	}

	// ========================================================================
	public static void Save_Prefs () {
		for (int i=0; i<4; i++) {
			PlayerPrefs.SetInt("ipad_player_team_numbers" + i, ipad_player_team_numbers[i]);
			PlayerPrefs.SetInt("ipad_players_active" + i, ipad_players_active[i]);
			PlayerPrefs.SetInt("ipad_cpu_or_player" + i, ipad_cpu_or_player[i]);
		}
	}

	public static void Load_Prefs () {
		// Every Save_Prefs writes index 1, so this key exists only after a save. Without it, the
		// defaults above stay.
		if (PlayerPrefs.HasKey("ipad_player_team_numbers1")) {
			for (int i=0; i<4; i++) {
				ipad_player_team_numbers[i] = GenTools.Get_Pref("ipad_player_team_numbers" + i, 0);
				ipad_players_active[i] = GenTools.Get_Pref("ipad_players_active" + i, 0);
				ipad_cpu_or_player[i] = GenTools.Get_Pref("ipad_cpu_or_player" + i, 0);
			}
		}
	}
	 
	// =========================================================================
	public void Update () {
	}

	// ========================================================================
	public void Main () {}

// =========================================================================
}

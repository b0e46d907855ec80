/*
 * Runs a bowling match for solo, versus-player and versus-CPU games, from the first turn to the
 * winner screen. Each roll follows a fixed chain: Choosing_Starting_Position places the character,
 * Swiping_To_Roll_Ball launches the ball, Update follows it with the camera, and
 * Process_Downed_Pins scores the pins and starts End_Play. End_Play then calls Next_Play for
 * another ball in the frame, or End_Turn and Next_Turn to pass play on, or Game_Over. Turn, frame
 * and ball numbers live in TBState. The strike, spare and gutterball flags set during scoring
 * steer End_Play and the celebration camera.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]

public class TB_Game : MonoBehaviour
{
	public Font fontMat;
	public GameObject OBJ_WINNER;

	/// <summary>
	/// Set to this component's own transform in Awake, so the script sits on the camera and its
	/// parent is the strike-camera rig.
	/// </summary>
	private Transform TRANS_CAMERA;
	
	/// <summary>
	/// Hidden from the inspector and set from code only. While true, Update moves the camera and
	/// ball effect with the ball and checks for the end of the roll.
	/// </summary>
	[NonSerialized]
	public bool m_camera_following_ball;	
	
	/// <summary>
	/// Once the camera's world z passes this value, the roll is over and pin processing starts.
	/// </summary>
	private float FOLLOW_LIMIT_Z = 55f;
	public Transform[] A_PLAYER_WAIT_LOCATIONS;
		
	/// <summary>
	/// Both arrays are indexed by TBState.full_version, so that value must be 0 or 1. The two
	/// entries are currently identical.
	/// </summary>
	private Vector3[] A_CAMERA_START_GAME_POSITION = new Vector3[] { new Vector3(0f,-2.5f,-22.5f), new Vector3(0f,-2.5f,-22.5f) };
	private Vector3[] A_CAMERA_START_GAME_ROTATION = new Vector3[] { new Vector3(12f,0f,0f), new Vector3(12f,0f,0f) };

	private Vector3 BOWLING_START_POS = new Vector3(0f, 0f, -17f);
	
	/// <summary>
	/// In vs_cpu, indices 0 to number_of_players - 1 are humans and index number_of_players is the
	/// CPU. In vs_player, indices run from 0 to number_of_players - 1.
	/// </summary>
	private int m_player_turn_index; 
	public GameObject[] A_PLAYER_NUMBERS;		
	public GameObject OBJ_PLAYER_TEXT;
		
	private TB_Player m_active_player_script;	
	private Transform m_active_ball_trans;
	
	/// <summary>
	/// Set when the first tenth-frame ball is a strike, so that a second ball which does not clear
	/// the fresh rack still earns a third ball. Only Next_Turn clears it.
	/// </summary>
	private bool m_player_got_strike_with_first_ball_in_10th_frame;

	public Transform TRANS_BALL_FX;//used to follow the ball and activate the lower visibility part of the fx.
	public ParticleEmitter EMITTER_BALL_FX;
							
	// FLICK TO BOWL
	public GameObject OBJ_FLICK_TO_BOWL;		
		
	/// <summary>
	/// Screen size is read once, when the field is initialised, so the start area covers the whole
	/// screen at that moment.
	/// </summary>
	private Rect SWIPE_START_RECT = new Rect(0f, 0f, Screen.width, Screen.height);
	
	private bool m_waiting_for_swipe;
	
	private bool m_swiping_has_started;
	private Vector2 m_swipe_start_loc;	
	/// <summary>
	/// Minimum upward travel in screen pixels for a swipe to count as a throw.
	/// </summary>
	private float MIN_DIST_FOR_SWIPE = 100f;
	private float MAX_TIME_FOR_SWIPE = 100f;
	private float m_swipe_start_time;	
	
	
	// SCORING	
	public Scorecard[] A_SCORECARD_SCRIPTS;
	
	private bool m_player_got_strike;
	private bool m_player_got_spare;
	private bool m_player_got_gutterball;	
	
	/// <summary>
	/// True when the current rack was freshly reset by Next_Play(true). In the tenth frame,
	/// clearing it then counts as a strike rather than a spare.
	/// </summary>
	private bool m_last_ball_was_strike;		
	
	public GameObject PREFAB_PINS;
	
	/// <summary>
	/// Downed-pin count from the previous ball in this rack. An unchanged count on the next ball is
	/// shown as a gutterball, and a reset sets it back to 0.
	/// </summary>
	private int m_pre_throw_pins_down;

	// STRIKE AND SPARE FEEDBACK	
	private float CELEBRATION_DURATION = 4f;	
	public GameObject PREFAB_FX_EXPLOSION;
	public ParticleEmitter[] EMITTER_FX_FLAMES;	
	public Transform[] TRANS_EXPLOSION_SPAWNS;
	public GameObject OBJ_STRIKE_GUI;
	public GameObject OBJ_SPARE_GUI;
	public GameObject OBJ_GUTTERBALL_GUI;
	
	// PLAYER CHOOSE POSITION
	public Transform TRANS_IN_GAME_DISPLAY;
	public GameObject OJB_SCOREBOARD_BACKGROUND;
	
	/// <summary>
	/// Limits, in world units, for the character's x position while the player drags it sideways.
	/// </summary>
	private float MIN_CHAR_POS_X = -6f;
	private float MAX_CHAR_POS_X = 6f;
	
	private bool m_choosing_position;
	public GameObject OBJ_CHOOSE_POSITION;
	public Transform TRANS_CHAR_PLACEMENT_LINE;

	public GameObject OBJ_B_BACK_TO_GAME;
	public GameObject OBJ_BACK_ARROW;
	public GameObject OBJ_B_GOTO_MAIN_MENU;
	public GameObject OBJ_B_QUIT;
	
	public GameObject OBJ_B_GOTO_SCOREBOARD;
	public ScoreboardTool S_SCOREBOARD_TOOL;	
	public ScoreboardTool S_SCOREBOARD_TOOL_INGAME;
	public GameObject PREFAB_STRIKE_FX;
	
	public GameObject OBJ_QUIT_POPUP;
	public GameObject OBJ_B_QUIT_YES;
	public GameObject OBJ_B_QUIT_NO;
	
	public GameObject OBJ_LEFT_ARROW;
	public GameObject OBJ_RIGHT_ARROW;
	public GameObject OBJ_ARROWS_MESSAGE;
	
	public GameObject OBJ_B_MM_AD_SPACE;
		
	public Transform TRANS_WOODSHELF;
	
	// STRIKE CAMERA ATTRIBUTES
	Vector3 CAM_PARENT_STARTING_POSITION;//note, the pos is overwritten at Start()
	/// <summary>
	/// Rotation the strike-camera parent is reset to after a celebration, together with the
	/// position captured in Start.
	/// </summary>
	Vector3 CAM_PARENT_STARTING_ROTATION = new Vector3(0f,0f,0f);
	
	private Transform m_cam_parent_trans;
	/// <summary>
	/// Strike-camera motion per second applied in Update: the parent turns -10 degrees about y and
	/// drifts down and forward 1.4 units on each axis.
	/// </summary>
	private float m_strike_cam_turn_speed = -10f;
	private Vector3 m_strike_cam_move_speed = new Vector3(0,-1.4f,1.4f);
	
	/// <summary>
	/// True only during the celebration wait in End_Play. Update animates the camera parent only
	/// while it is set.
	/// </summary>
	private bool m_moving_camera_into_strike_pos;
	private float m_strike_camera_z_offset = 4;

	/// <summary>
	/// Tracks whether the pressed button has been released from its press by dragging off it or by
	/// completing the press. In_Game_Menus uses it to re-press once when the finger returns to the
	/// button.
	/// </summary>
	private bool m_original_button_cancelled;
	/// <summary>
	/// Object hit when the current touch began, or null if the touch began on nothing. A release
	/// counts as a press only over this same object.
	/// </summary>
	private GameObject m_down_button;
	
	/// <summary>
	/// Time the swipe is measured from. It restarts while the finger is still low on the screen.
	/// </summary>
	private float m_time_at_swipe_start;	

	// CAMERA BEHAVIOR
	private float CAM_LOWERING_SPEED = 0.75f;
	private float CAM_CENTERING_SPEED = 0.75f;
	/// <summary>
	/// Lowest world y the camera sinks to while following the ball.
	/// </summary>
	private float MIN_CAMERA_POS = 10f;
		
	/// <summary>
	/// Registers this instance in TBState so other scripts can reach it, and caches the camera
	/// transform before any Start runs.
	/// </summary>
	public virtual void Awake ()
	{
		m_camera_following_ball = false;
		
		TBState.tb_game_script = this;
		
		TRANS_CAMERA = transform;
		
		fontMat.material.color = Color.black;
	}		

	public virtual void Start ()
	{
		// The parent's position here becomes the point End_Play restores after moving it for a
		// strike or spare.
		m_cam_parent_trans = TRANS_CAMERA.parent;
		
		CAM_PARENT_STARTING_POSITION = m_cam_parent_trans.position;
		
		// With State.full_version equal to 1, the ad button is hidden. The player numbers, score
		// displays, player text and result messages move up 0.25 local units, and the wood shelf
		// rises 1 world unit, to use the space.
		if (State.full_version == 1)
		{
			OBJ_B_MM_AD_SPACE.active = false;
			
			// MOVE TEXT FONTS ONE BLOCK UP IF THE ADSPACE IS GONE
			float offset = 0.25f;
			// The same index is used in both arrays, so A_SCORECARD_SCRIPTS must be at least as
			// long as A_PLAYER_NUMBERS.
			for (int i = 0; i < A_PLAYER_NUMBERS.Length; ++i)
			{
				float new_y = A_PLAYER_NUMBERS[i].transform.localPosition.y + offset;
				A_PLAYER_NUMBERS[i].transform.localPosition = 
					new Vector3(A_PLAYER_NUMBERS[i].transform.localPosition.x, new_y, A_PLAYER_NUMBERS[i].transform.localPosition.z);
				
				float numbers_new_y = A_SCORECARD_SCRIPTS[i].OBJ_3F_DISPLAY_PARENT.transform.localPosition.y + offset;
				A_SCORECARD_SCRIPTS[i].OBJ_3F_DISPLAY_PARENT.transform.localPosition = 
					new Vector3(A_SCORECARD_SCRIPTS[i].OBJ_3F_DISPLAY_PARENT.transform.localPosition.x, numbers_new_y, 
						A_SCORECARD_SCRIPTS[i].OBJ_3F_DISPLAY_PARENT.transform.localPosition.z);
			}
			
			float player_text_new_y = OBJ_PLAYER_TEXT.transform.localPosition.y + offset;
			OBJ_PLAYER_TEXT.transform.localPosition = 
				new Vector3(OBJ_PLAYER_TEXT.transform.localPosition.x, player_text_new_y, OBJ_PLAYER_TEXT.transform.localPosition.z);
			
			float strike_text_new_y = OBJ_STRIKE_GUI.transform.localPosition.y + offset;
			OBJ_STRIKE_GUI.transform.localPosition = 
				new Vector3(OBJ_STRIKE_GUI.transform.localPosition.x, strike_text_new_y, OBJ_STRIKE_GUI.transform.localPosition.z);
			
			float spare_text_new_y = OBJ_SPARE_GUI.transform.localPosition.y + offset;
			OBJ_SPARE_GUI.transform.localPosition = 
				new Vector3(OBJ_SPARE_GUI.transform.localPosition.x, spare_text_new_y, OBJ_SPARE_GUI.transform.localPosition.z);
						
			float gutterball_y = OBJ_GUTTERBALL_GUI.transform.localPosition.y + offset;
			OBJ_GUTTERBALL_GUI.transform.localPosition = 
				new Vector3(OBJ_GUTTERBALL_GUI.transform.localPosition.x, gutterball_y, OBJ_GUTTERBALL_GUI.transform.localPosition.z);

			// Unlike the text items, the shelf is moved in world space.
			float wood_shelf_new_y = TRANS_WOODSHELF.position.y + 1f;
			TRANS_WOODSHELF.position = new Vector3(TRANS_WOODSHELF.position.x, wood_shelf_new_y, TRANS_WOODSHELF.position.z);
		}
	}	
	
	/// <summary>
	/// Begins the match. Every game type currently runs the same first turn, Next_Turn(true), which
	/// leaves the rack as placed. The camera is then reset, and each character is linked to the
	/// scorecard with the same index.
	/// </summary>
	public virtual void Start_Game ()
	{
		if (TBState.game_type == "solo")
			Start_Solo_Game();
		if (TBState.game_type == "vs_cpu")
			Start_VS_CPU_Game();
		if (TBState.game_type == "vs_player")
			Start_VS_Player_Game();
		
		Set_Camera_To_Start_Position();		
		
		// Indexed by TBState.full_version, which must be 0 or 1 because the array has two entries.
		TRANS_CAMERA.localEulerAngles = A_CAMERA_START_GAME_ROTATION[TBState.full_version];
		
		// Scorecard i goes to character i, so there must be at least as many scorecards as
		// characters, including the CPU.
		for (int i = 0; i < TBState.a_player_characters.length; ++i) 
		{
			GameObject player_object = (GameObject) RuntimeServices.Coerce(TBState.a_player_characters[i], typeof(GameObject));
			TB_Player turn_player_script = (TB_Player) player_object.GetComponent(typeof(TB_Player));
			turn_player_script.S_SCORECARD = A_SCORECARD_SCRIPTS[i];
			A_SCORECARD_SCRIPTS[i].gameObject.SetActiveRecursively(true);
		}
		TRANS_IN_GAME_DISPLAY.localPosition = new Vector3(-3.0f, TRANS_IN_GAME_DISPLAY.localPosition.y, TRANS_IN_GAME_DISPLAY.localPosition.z); // scoreboard off screen
		S_SCOREBOARD_TOOL_INGAME.StartCoroutine_Auto(S_SCOREBOARD_TOOL_INGAME.Display_Scoreboard());
	}
	
	/// <summary>
	/// Restores only the camera's local position. Its rotation is set separately in Start_Game.
	/// </summary>
	public virtual void Set_Camera_To_Start_Position()
	{
		TRANS_CAMERA.localPosition = A_CAMERA_START_GAME_POSITION[TBState.full_version];
	}

	public virtual void Start_Solo_Game()
	{
		Next_Turn(true);
	}
	
	public virtual void Start_VS_CPU_Game()
	{				
		Next_Turn(true);
	}
	
	public virtual void Start_VS_Player_Game()
	{
		Next_Turn( true );
	}
	
	/// <summary>
	/// Coroutine run once from Check_And_Handle_Game_Over. It hides the ball, swaps the menu
	/// buttons to the end-of-game set and records every total with the scoreboard tool. It then
	/// shows the winner at the lane for 2 seconds before sliding the display to the scoreboard.
	/// </summary>
	public virtual IEnumerator Game_Over()
	{				
		m_active_ball_trans.gameObject.active = false;
		
		OBJ_BACK_ARROW.active = false;
		OBJ_B_BACK_TO_GAME.active = false;
		OBJ_B_GOTO_MAIN_MENU.active = true;
		
		int number_of_scores = TBState.a_player_characters.length;
		
		// Every player is compared, the CPU included in vs_cpu, and every total goes into the
		// high-score table. Ties keep the lower index because the comparison is strict.
		int high_score_player_index = 0;
		int high_score_this_game = 0;
		for (int i = 0; i < number_of_scores; ++i) 
		{
			GameObject player_object = (GameObject) RuntimeServices.Coerce(TBState.a_player_characters[i], typeof(GameObject));
			TB_Player player_script = (TB_Player) player_object.GetComponent(typeof(TB_Player));
			int score = player_script.S_SCORECARD.Get_Total_Score();
			if (score > high_score_this_game)
			{
				high_score_this_game = score;
				high_score_player_index = i;
			}
			// Every player's total is submitted, not only the winner's.
			S_SCOREBOARD_TOOL_INGAME.New_Score(player_script.S_SCORECARD.Get_Total_Score());
		}
		
		m_active_player_script.Move_To_Waiting_Position();
		
		// With every total at 0 the winner stays at index 0, because the comparison above is
		// strict.
		GameObject winner_object = (GameObject) RuntimeServices.Coerce(TBState.a_player_characters[high_score_player_index], typeof(GameObject));
		TB_Player script = (TB_Player) winner_object.GetComponent(typeof(TB_Player));
		
		// player character front and center
		script.transform.position = BOWLING_START_POS;
		// Turned 180 degrees, presumably to face the camera; the code only shows the yaw change.
		script.transform.Rotate(0f, 180f, 0f);
		

		// player character cheers!
		script.S_CHARACTER.Cheer();
		// player character win text visible 
		if (TBState.game_type !="vs_cpu" || high_score_player_index == 0) 
			OBJ_WINNER.active = true;
				
		// Winner text and cheer stay up for 2 seconds before the scoreboard slides in.
		yield return new WaitForSeconds(2.0f);
		
		// An x of 3 brings the in-game display on screen. Button_Up uses the same value for the
		// scoreboard button and -3 to hide it.
		int scoreboard_camera_pos = 3;
		TRANS_IN_GAME_DISPLAY.localPosition = new Vector3(scoreboard_camera_pos, TRANS_IN_GAME_DISPLAY.localPosition.y, TRANS_IN_GAME_DISPLAY.localPosition.z);
		
		OBJ_WINNER.active = false;
		OBJ_B_QUIT.active = false;
		
		S_SCOREBOARD_TOOL_INGAME.StartCoroutine_Auto(S_SCOREBOARD_TOOL_INGAME.Display_Scoreboard());
	}
	
	/// <summary>
	/// Coroutine started by Process_Downed_Pins after a ball is scored. It waits out the gutterball
	/// or celebration feedback and then chooses the next step from the ball number and frame. In
	/// frames 1 to 9, a strike or any second ball ends the turn. In the tenth frame, a strike or
	/// spare on ball 1 or 2 grants another ball on a fresh rack, and the game ends after ball 3 or
	/// after an open ball 2.
	/// </summary>
	public virtual IEnumerator End_Play()
	{					
		m_active_player_script.S_BALL.Move_Ball_In_Hand_Loc( false );
		Set_Camera_To_Start_Position();
		
		// The wait matches Gutterball's display time, so the message clears before the next play
		// starts.
		if (m_player_got_gutterball)
		{
			yield return new WaitForSeconds( TBState.gutterball_wait_time );
			m_player_got_gutterball = false;
		}
		
		// Only set by All_Pins_Down, which runs before this coroutine starts, so the flags already
		// describe the current ball.
		if (m_player_got_strike || m_player_got_spare)
		{
			// START STRIKE CAM
			
			float z = m_cam_parent_trans.position.z + m_strike_camera_z_offset;
			
			// The parent is pushed 4 units forward in z. Update then turns and moves it every
			// frame while m_moving_camera_into_strike_pos is true.
			m_cam_parent_trans.position = 
				new Vector3( m_cam_parent_trans.position.x, 
							 m_cam_parent_trans.position.y, 
							 z );
			m_moving_camera_into_strike_pos = true;
			

			m_active_player_script.StartCoroutine_Auto(m_active_player_script.Celebrate());
			
			
			// The two waits add up to the same total Strike_Spare uses (0.25 + 0.25 + the
			// remaining duration + extra), so the camera resets around the time the strike or
			// spare text hides.
			yield return new WaitForSeconds( TBState.celebration_duration );
			
			yield return new WaitForSeconds( TBState.celebration_extra_duration );
			
			
			m_moving_camera_into_strike_pos = false;

			// Resetting both position and rotation undoes all of the Update motion as well as the
			// 4-unit z push.
			m_cam_parent_trans.position = CAM_PARENT_STARTING_POSITION;
			m_cam_parent_trans.eulerAngles = CAM_PARENT_STARTING_ROTATION;
			
		}

		// Read before any Next_Play, because Next_Play increments this counter.
		int ball_number = TBState.ball_number_this_frame;
		if (ball_number == 1)
		{
			if (m_player_got_strike)
			{
				// A tenth-frame strike on ball 1 resets the rack for ball 2. The flag is set after
				// Next_Play, since Next_Play does not clear it.
				if (TBState.frame_index == 9) // last frame
				{
					Next_Play(true);
					m_player_got_strike_with_first_ball_in_10th_frame = true;
				}
				else
				{
					End_Turn();
					Next_Turn(false);
				}
			}
			else
				Next_Play(false);
		}
		else if (ball_number == 2)
		{
			// On tenth-frame ball 2, a strike or spare resets the rack for ball 3. If ball 1 was a
			// strike, ball 3 keeps the standing pins. Otherwise the frame is open and the player's
			// game is done.
			if (TBState.frame_index == 9) // last frame
			{
				if (m_player_got_strike || m_player_got_spare)
					Next_Play(true);
				else if (m_player_got_strike_with_first_ball_in_10th_frame)
					Next_Play(false);
				else
				{
					// Check_And_Handle_Game_Over returns false when someone else still has a tenth
					// frame to bowl, and the turn passes on.
					if (Check_And_Handle_Game_Over() == false)
					{
						End_Turn();
						Next_Turn(false);
					}
				}
			}
			else
			{
				End_Turn();
				Next_Turn(false);
			}
		}
		else if (ball_number == 3)
		{		
			// A third ball is only reached in the tenth frame, so this always ends the player's
			// game.
			if (Check_And_Handle_Game_Over() == false)
			{
				End_Turn();
				Next_Turn(false);
			}
		}		
	}		

	/// <summary>
	/// Starts a player's frame: it reactivates the player at m_player_turn_index, places them at
	/// the start spot and resets the ball counter to 1. A CPU turn starts its AI coroutine. A human
	/// turn shows the player number and enters position choosing, which Update then drives.
	/// </summary>
	public virtual void Next_Turn( bool first_turn )
	{				
		// Cleared so a tenth-frame strike by the previous player cannot give this player a third
		// ball.
		m_player_got_strike_with_first_ball_in_10th_frame = false;
		
        GameObject player_object = (GameObject) RuntimeServices.Coerce(TBState.a_player_characters[m_player_turn_index], typeof(GameObject));
        m_active_player_script= (TB_Player) player_object.GetComponent(typeof(TB_Player));
		
		m_active_player_script.Start_Turn();
		
		m_active_player_script.transform.position = BOWLING_START_POS;

		// CHECK TO SEE IF THIS IS A CPU TURN
		if (TBState.game_type == "vs_cpu" && m_player_turn_index == TBState.number_of_players)
		{
			// The CPU is the character at index number_of_players in vs_cpu, as in
			// Check_And_Handle_Game_Over and End_Turn.
			m_active_player_script.StartCoroutine_Auto(m_active_player_script.CPU_AI_Play());
		}
		else
		{
			A_PLAYER_NUMBERS[m_player_turn_index].active = true;
			OBJ_PLAYER_TEXT.active = true;
						
			OBJ_CHOOSE_POSITION.active = true;
			m_choosing_position = true;
		}			
					
		// The opening turn keeps the rack already in the scene. Every later turn replaces it.
		if (first_turn == false)
			Reset_Pins();
		
		TBState.ball_number_this_frame = 1;
	}
	
	/// <summary>
	/// Sets up another ball in the same frame for the current player. Reset is true only when the
	/// previous ball cleared a tenth-frame rack.
	/// </summary>
	public virtual void Next_Play( bool reset )
	{
		GameObject player_object = (GameObject) RuntimeServices.Coerce(TBState.a_player_characters[m_player_turn_index], typeof(GameObject));
		m_active_player_script = (TB_Player) player_object.GetComponent(typeof(TB_Player));
		
		m_active_player_script.Start_Play();
		
        m_active_player_script.transform.position = BOWLING_START_POS;
		
		// CHECK TO SEE IF THIS IS A CPU TURN
		if (TBState.game_type == "vs_cpu" && m_player_turn_index == TBState.number_of_players)
		{
			m_active_player_script.StartCoroutine_Auto(m_active_player_script.CPU_AI_Play());
		}
		else
		{
			A_PLAYER_NUMBERS[m_player_turn_index].active = true;
			OBJ_PLAYER_TEXT.active = true;
			
			OBJ_CHOOSE_POSITION.active = true;
			m_choosing_position = true;
		}			
		
		if (reset == true)
			Reset_Pins();
		// Must come after Reset_Pins, which clears this flag. It is true only when the rack was
		// just reset.
		m_last_ball_was_strike = reset;
		TBState.ball_number_this_frame += 1;
	}		
	
	/// <summary>
	/// Clears the per-rack scoring state, then swaps the current pin set for a fresh prefab
	/// instance at the starting pose held in TBState.
	/// </summary>
	public virtual void Reset_Pins()
	{
		m_player_got_strike = false;
		m_player_got_spare = false;
		m_last_ball_was_strike = false;
		
		m_pre_throw_pins_down = 0;

		// Destroy is deferred to the end of the frame, so the old pins still exist while the new
		// set is created.
		UnityEngine.Object.Destroy( TBState.tiki_pins_script.gameObject );
		UnityEngine.Object.Instantiate( PREFAB_PINS, TBState.pins_starting_position, TBState.pins_starting_rotation );
	}	
			
	public virtual bool Check_And_Handle_Game_Over()
	{
		// Game over is reached when the last bowler in the rotation finishes the tenth frame. In
		// solo there is only one bowler. In vs_player it is the last human, index
		// number_of_players - 1. In vs_cpu it is the CPU, index number_of_players.
		if (TBState.game_type == "solo")
		{
			StartCoroutine_Auto(Game_Over());
			return true;
		}
		else if (TBState.game_type == "vs_player" && m_player_turn_index+1 == TBState.number_of_players)
		{						
			StartCoroutine_Auto(Game_Over());			
			return true;	
		}
		else if (TBState.game_type == "vs_cpu" && m_player_turn_index == TBState.number_of_players)
		{							
			StartCoroutine_Auto(Game_Over());			
			return true;	
		}
		return false;
	}
	
	// STRIKE SPARE GUTTERBALL
	
	public virtual IEnumerator Strike_Spare( bool strike )
	{									
        // FIRE BURST
		for (int i = 0; i < TRANS_EXPLOSION_SPAWNS.Length; ++i )
		{
	        // One explosion prefab is spawned at each spawn point's position and rotation.
	        UnityEngine.Object.Instantiate( PREFAB_FX_EXPLOSION, TRANS_EXPLOSION_SPAWNS[i].position, TRANS_EXPLOSION_SPAWNS[i].rotation );
		}		
		TBState.sound_script.play_ambient_sfx("start_flame");
        
		// The celebration runs on this timeline: the text appears at once, the flames start after
		// 0.25 s, and everything stops after celebration_duration plus celebration_extra_duration.
		float first_facet_of_celebration = 0.25f;
				
		if (strike)
		{
			OBJ_STRIKE_GUI.active = true;
			TBState.sound_script.play_ambient_sfx("strike");
		}
		else
		{
			OBJ_SPARE_GUI.active = true;
			TBState.sound_script.play_ambient_sfx("spare");
		}
		
        // short wait before showing flames
        yield return new WaitForSeconds( first_facet_of_celebration );

		for (int i = 0; i < EMITTER_FX_FLAMES.Length; ++i )
		{
        	EMITTER_FX_FLAMES[i].emit = true;        
		}
        float second_facet_of_celebration = 0.25f;
        yield return new WaitForSeconds( second_facet_of_celebration );                
        
        // Subtracting the two 0.25 s waits makes the flames and text last celebration_duration in
        // total before the extra wait.
        yield return new WaitForSeconds( TBState.celebration_duration - (first_facet_of_celebration + second_facet_of_celebration) );
        
        yield return new WaitForSeconds( TBState.celebration_extra_duration );
        
		for (int i = 0; i < EMITTER_FX_FLAMES.Length; ++i )
		{
        	EMITTER_FX_FLAMES[i].emit = false;
		}
        
        OBJ_STRIKE_GUI.active = false;
        OBJ_SPARE_GUI.active = false;
		
	}	
	
	/// <summary>
	/// Shows the gutterball message for TBState.gutterball_wait_time. The flag is set before the
	/// first yield, so it is already true when Process_Downed_Pins starts End_Play.
	/// </summary>
	public virtual IEnumerator Gutterball()
	{
		TBState.sound_script.play_ambient_sfx("gutterball");
		
		m_player_got_gutterball = true;
		OBJ_GUTTERBALL_GUI.active = true;
		// A render queue of 15000 puts this material after anything with a lower queue value, so
		// the text draws over the lane.
		OBJ_GUTTERBALL_GUI.renderer.material.renderQueue = 15000;
		
		yield return new WaitForSeconds(TBState.gutterball_wait_time);

		OBJ_GUTTERBALL_GUI.active = false;
	}
	
	/// <summary>
	/// Coroutine started once per roll when Update ends the ball follow. It waits 3 seconds for the
	/// pins to settle, counts and clears the fallen pins, sets the strike, spare or gutterball
	/// feedback, and passes the count to the player's score.
	/// </summary>
	public virtual IEnumerator Process_Downed_Pins()
	{												
		yield return new WaitForSeconds(3.0f);
		
		// This code treats the count as the total for the rack: 10 means it is cleared, and the
		// previous ball's count means no new pins fell.
		int pins_down = TBState.tiki_pins_script.Get_Number_Of_Pins_Down();
		
		TBState.tiki_pins_script.Remove_Down_Pins();
		
		// On a first ball, m_pre_throw_pins_down is 0, so knocking nothing down also counts as a
		// gutterball. For example, 7 pins then 7 again gives a gutterball on the second ball.
		if (pins_down == 10)
		{
			All_Pins_Down();
		}
		else if (pins_down == m_pre_throw_pins_down)
			StartCoroutine_Auto(Gutterball());
			
		// All_Pins_Down has already set the strike or spare flag synchronously, so the result
		// label reflects this ball.
		string result = string.Empty;
		if (m_player_got_strike)
			result = "Strike";
		else if (m_player_got_spare)
			result = "Spare";			
		
		m_active_player_script.Add_Score(pins_down, result);
		
		// Saved so the next ball in this rack can be compared against it. Reset_Pins returns it to
		// 0.
		m_pre_throw_pins_down = pins_down;
				
		// End_Play is started only after scoring, so its flags and ball number describe the ball
		// just scored.
		StartCoroutine_Auto(End_Play());
	}		
	
	public virtual void All_Pins_Down()
	{
		// Read from TBState before Next_Play increments it, so 1 means the first ball of the
		// frame.
		int ball_number = TBState.ball_number_this_frame;
		
		// In the tenth frame, clearing the rack on ball 2 or 3 after a fresh rack is a strike.
		// m_last_ball_was_strike decides that: Next_Play sets it when it resets the rack.
		if (ball_number == 1)
		{
			m_player_got_strike = true;
			StartCoroutine_Auto(Strike_Spare(true)); // strike = true;
		}
		else if (TBState.frame_index == 9)
		{
			if (m_last_ball_was_strike)
			{
				m_player_got_strike = true;				
				StartCoroutine_Auto(Strike_Spare(true));
			}
			else
			{
				m_player_got_spare = true;			
				StartCoroutine_Auto(Strike_Spare(false)); // strike = false;

			}
		}
		else
		{
			m_player_got_spare = true;			
			StartCoroutine_Auto(Strike_Spare(false)); // strike = false;
		}
	}
	
	/// <summary>
	/// Sends the current player to the waiting spot and advances the turn index. When the last
	/// bowler in the rotation has played, it wraps to 0 and moves to the next frame.
	/// </summary>
	public virtual void End_Turn()
	{		
		m_active_player_script.Move_To_Waiting_Position();
						
		// The index wraps when it reaches the bowler count. In solo that is always, in vs_cpu it
		// is number_of_players + 1 (after the CPU), and in vs_player it is number_of_players.
		m_player_turn_index += 1;
		if (TBState.game_type == "solo" ||
			(TBState.game_type == "vs_cpu" && m_player_turn_index == TBState.number_of_players + 1) ||
			(TBState.game_type == "vs_player" && m_player_turn_index == TBState.number_of_players))
		{
			// END FRAME
			
			m_player_turn_index = 0;						
			
			if (TBState.frame_index == 9)
			{
				// THIS SHOULD NEVER HAPPEN... IN MOST CIRCUMSTANCES (UNLESS...?) GAME OVER IS HANDLED
				// BEFORE THIS POINT IS REACHED
				
				// NOTE THAT IF THIS IS THE FINAL FRAME... END TURN SHOULD NEVER BE CALLED BECAUSE
				// THE ONLY TIME THIS FUNCTION IS CALLED IS IN "END_PLAY"
				Debug.Log("End_Turn was called on final turn of 10th frame, not sure this was supposed to be possible");
			}
			else
			{
				// frame_index runs from 0 to 9, and End_Play treats 9 as the tenth frame.
				TBState.frame_index += 1;
			
				// Every scorecard updates its three-frame window for the new frame.
				for (int i = 0; i < A_SCORECARD_SCRIPTS.Length; ++i)
	            	A_SCORECARD_SCRIPTS[i].Set_3_Frame_Pos_And_Active();
			}						
		}
	}
	
	
	
	/// <summary>
	/// Lets other code register the ball that Update follows and Game_Over hides.
	/// </summary>
	public virtual void Set_Active_Ball_Transform( Transform ball_trans)
	{
		m_active_ball_trans = ball_trans;
	}
	
	/// <summary>
	/// Runs every frame from Update but only acts after Choosing_Starting_Position sets
	/// m_waiting_for_swipe. It records where and when a touch begins. On release, it throws the
	/// ball if the finger moved far enough upward.
	/// </summary>
	public virtual void Swiping_To_Roll_Ball()
	{				
		// Only the first touch is read. With the mouse, the empty Touch is passed to InputTools,
		// which supplies the position and phase.
		if (m_waiting_for_swipe == false)
			return;
			
		if (InputTools.Get_Touch_Count() <= 0)
			return;
			
		Touch t = new Touch();
		
		if (!InputTools.is_using_mouse)
	    	t = Input.GetTouch(0);
		
		// Beginning a swipe only records the start point. The throw is decided on release.
		if (m_swiping_has_started == false)
		{
		    if (SWIPE_START_RECT.Contains(InputTools.Get_Position(t)))
		    {
		    	// The swipe clock can be restarted below while the finger stays near the bottom
		    	// edge.
		    	m_time_at_swipe_start = Time.realtimeSinceStartup;
      		    m_swiping_has_started = true;
		        m_swipe_start_loc = InputTools.Get_Position(t);
		    }
		}
		else // swiping has started, now need to check if it ended and determine the results of the swipe
		{							
			if (InputTools.Phase_is_Ended(t))
			{
				m_swiping_has_started = false;
					
				// Example: a start at (300,100) and an end at (400,400) give (100,300), which
				// halving x turns into (50,300). Since y is at least 100, the ball is thrown.
				Vector2 swipe_vector = InputTools.Get_Position(t) - m_swipe_start_loc;
				swipe_vector.x = swipe_vector.x * 0.5f;
				
				// A short or downward swipe is dropped. m_waiting_for_swipe stays true, so the
				// player can try again.
				if (swipe_vector.y < MIN_DIST_FOR_SWIPE)
					return;
				
				float swipe_time = Time.realtimeSinceStartup - m_time_at_swipe_start;
				
				// The player script returns the rolling ball, which Update then follows.
				m_active_ball_trans = m_active_player_script.Start_Rolling_Ball( swipe_vector, swipe_time );
				m_waiting_for_swipe = false;
					
				OBJ_FLICK_TO_BOWL.active = false;
				
				m_active_player_script.S_BALL.Move_Ball_In_Hand_Loc( false );					
			}
			else
			{
				var move_y = InputTools.Get_Position( t ).y;
				// Screen y starts at the bottom, so while the finger is within 40 pixels of the
				// bottom edge, the swipe time keeps restarting.
				if (move_y < 40)
				{
					m_time_at_swipe_start = Time.realtimeSinceStartup;
				}
				
			}					
		}
	}
	
	/// <summary>
	/// Maps a screen x to a lane x at 0.04 units per pixel from screen centre. On an 800-pixel-wide
	/// screen, x = 550 gives (550 - 400) * 0.04 = 6. The caller clamps the result to -6 through 6.
	/// </summary>
	public virtual float Convert_Touch_X_To_Character_X( Vector2 touch_position )
	{
		// Screen.width/2 is integer division, so odd widths lose half a pixel.
		float adjusted_x = touch_position.x - Screen.width/2;
		return adjusted_x * 0.04f;
	}

	/// <summary>
	/// Lets a human drag their character sideways before throwing. The drag begins only when a
	/// touch starts on the character's collider. Releasing after a drag ends choosing and arms the
	/// swipe.
	/// </summary>
	public virtual void Choosing_Starting_Position()
	{		
		// CHOOSE WHERE CHARACTER STANDS
		if (m_choosing_position)
		{				
			if (InputTools.Get_Touch_Count() > 0)
			{
				Touch t;
				t = new Touch();
				
				if (!InputTools.is_using_mouse)
		    		t = Input.GetTouch(0);
		    			    			
				var ray = Camera.main.ScreenPointToRay(InputTools.Get_Position(t));
				RaycastHit hit = new RaycastHit();
				
				// START CHOOSING_POS BY TOUCHING CHARACTER
				if (InputTools.Phase_is_Began(t))
				{										
			    	// Raycasts reach 100 units here and in In_Game_Menus.
			    	if (Physics.Raycast(ray, out hit, 100))
			    	{
						if (hit.collider.gameObject == m_active_player_script.gameObject)
						{						
							TRANS_CHAR_PLACEMENT_LINE.gameObject.active = true;
							A_PLAYER_NUMBERS[m_player_turn_index].active = false;
							OBJ_PLAYER_TEXT.active = false;
						}
					}
				}
				
				// The active placement line marks a drag in progress. The character, line and
				// camera all move to the same clamped x.
				if (TRANS_CHAR_PLACEMENT_LINE.gameObject.active)
				{
					float new_pos_x = Mathf.Clamp(Convert_Touch_X_To_Character_X(InputTools.Get_Position(t)), MIN_CHAR_POS_X, MAX_CHAR_POS_X);
					
					m_active_player_script.transform.position = new Vector3(new_pos_x, m_active_player_script.transform.position.y, m_active_player_script.transform.position.z);
					TRANS_CHAR_PLACEMENT_LINE.position = new Vector3(new_pos_x, TRANS_CHAR_PLACEMENT_LINE.position.y, TRANS_CHAR_PLACEMENT_LINE.position.z);
					TRANS_CAMERA.position = new Vector3(new_pos_x, TRANS_CAMERA.position.y, TRANS_CAMERA.position.z);
					
					m_active_player_script.S_BALL.Keep_Ball_In_Position();
				}
			}
			else
			{
				// LETTING GO
				if (TRANS_CHAR_PLACEMENT_LINE.gameObject.active)
				{
					// Letting go without having touched the character leaves position choosing on.
					// The release frame has no touch, so Swiping_To_Roll_Ball does nothing until
					// the next press.
					TRANS_CHAR_PLACEMENT_LINE.gameObject.active = false;
	
					OBJ_CHOOSE_POSITION.active = false;
					m_choosing_position = false;
					
					m_waiting_for_swipe = true;
					
					OBJ_FLICK_TO_BOWL.active = true;
	
					m_active_player_script.S_BALL.Move_Ball_In_Hand_Loc( true );
					
					m_active_player_script.S_CHARACTER.Set_Position();
				}
			}
		}
	}
	
	/// <summary>
	/// Starts the camera follow that Update performs. The steering arrows appear only on human
	/// turns, never on the CPU's turn in vs_cpu.
	/// </summary>
	public virtual void Camera_Behavior_While_Bowling()
	{
		// SIT AND WATCH THE BALL, CENTERING ON THE BALL
		m_camera_following_ball = true;
		
		// STEERING ARROWS
		if (TBState.game_type != "vs_cpu" || m_player_turn_index != TBState.number_of_players)
		{
			OBJ_LEFT_ARROW.active = true;		
			OBJ_RIGHT_ARROW.active = true;
			OBJ_ARROWS_MESSAGE.active = true;
		}
		
	}
		
	/// <summary>
	/// Runs the strike-camera motion first, then position choosing, swiping and menus, then the
	/// ball-follow camera. Choosing runs before swiping, so a swipe cannot start on the frame the
	/// drag is released.
	/// </summary>
	public virtual void Update ()
	{
		// Time.deltaTime makes the turn and drift rates per second, not per frame.
		if (m_moving_camera_into_strike_pos)
		{
			float delta_time = Time.deltaTime;
			float speed = m_strike_cam_turn_speed * delta_time;
			
			float new_y_rot = m_cam_parent_trans.eulerAngles.y + speed;
			m_cam_parent_trans.eulerAngles = 
				new Vector3(m_cam_parent_trans.eulerAngles.x, 
							new_y_rot, 
							m_cam_parent_trans.eulerAngles.z);
							
			m_cam_parent_trans.position = m_cam_parent_trans.position + (m_strike_cam_move_speed * delta_time);
		}
		
		// allow for position choosing
		Choosing_Starting_Position();
		
		// allow for swipe to roll ball toward pins
		Swiping_To_Roll_Ball();
				
		// CHECK IF ANYONE PRESSED A MENU BUTTON
		In_Game_Menus();	
		
		// The ball trail emits only while the ball's forward speed is at least 8 and stops below
		// 8.
		if (m_camera_following_ball)
		{
			TRANS_BALL_FX.position = m_active_ball_trans.position;
			if (EMITTER_BALL_FX.emit == false)
				if (m_active_ball_trans.gameObject.rigidbody.velocity.z >= 8)
					EMITTER_BALL_FX.emit = true;
			if (EMITTER_BALL_FX.emit == true)
				if (m_active_ball_trans.gameObject.rigidbody.velocity.z < 8)
					EMITTER_BALL_FX.emit = false;

			
			// The camera trails the ball by at least 20 units in z.
			float follow_limit = m_active_ball_trans.position.z - 20;
			if (TRANS_CAMERA.position.z < follow_limit)
			{
				// Each frame closes 10% of the gap. With the ball at z = 40 the limit is 20, so a
				// camera at z = 10 moves to 20 - 9 = 11.
				float new_z = follow_limit - ((follow_limit - TRANS_CAMERA.position.z)*.9f);
				TRANS_CAMERA.position = new Vector3(TRANS_CAMERA.position.x, 
												    TRANS_CAMERA.position.y, 
												    new_z);
			}
			
			// The camera x returns to the lane centre at 0.75 units per second and snaps to 0
			// rather than overshooting.
			float first_component = Time.deltaTime * CAM_CENTERING_SPEED;
			
			if (TRANS_CAMERA.position.x > 0)
			{
				if (TRANS_CAMERA.position.x - first_component <= 0)
				{									
					TRANS_CAMERA.position = new Vector3(0,
														TRANS_CAMERA.position.y, 
														TRANS_CAMERA.position.z);
				}
				else
				{
					TRANS_CAMERA.position = new Vector3(TRANS_CAMERA.position.x - first_component,
														TRANS_CAMERA.position.y, 
														TRANS_CAMERA.position.z);
				}
			}
			else if (TRANS_CAMERA.position.x < 0)
			{
				if (TRANS_CAMERA.position.x + first_component >= 0)
				{									
					TRANS_CAMERA.position = new Vector3(0,
														TRANS_CAMERA.position.y, 
														TRANS_CAMERA.position.z);
				}
				else
				{
					TRANS_CAMERA.position = new Vector3(TRANS_CAMERA.position.x + first_component,
														TRANS_CAMERA.position.y, 
														TRANS_CAMERA.position.z);
				}
			}
			
			// END OF CAMERA FOLLOW
			if (TRANS_CAMERA.position.z > FOLLOW_LIMIT_Z || Ball_Is_Out_Of_Bounds())
			{
				// The roll ends once the camera passes z = 55 or the ball's x leaves -10 to 10.
				// Clearing the flag here makes Process_Downed_Pins start once per roll.
				m_camera_following_ball = false;
				
				OBJ_LEFT_ARROW.active = false;
				OBJ_RIGHT_ARROW.active = false;
				OBJ_ARROWS_MESSAGE.active = false;
				
				StartCoroutine_Auto(Process_Downed_Pins());	
				
				EMITTER_BALL_FX.emit = false;
			}
			
			// The camera also sinks at 0.75 units per second down to y = 10, snapping there,
			// including on the frame the follow ends.
			float second_component = Time.deltaTime * CAM_LOWERING_SPEED;

			if (TRANS_CAMERA.position.y > MIN_CAMERA_POS)	
			{
				if (TRANS_CAMERA.position.y - second_component <= MIN_CAMERA_POS)
				{									
					TRANS_CAMERA.position = new Vector3(TRANS_CAMERA.position.x,
														MIN_CAMERA_POS, 
														TRANS_CAMERA.position.z);
				}
				else
				{
					TRANS_CAMERA.position = new Vector3(TRANS_CAMERA.position.x,
														TRANS_CAMERA.position.y - second_component, 
														TRANS_CAMERA.position.z);
				}
			}
		}							
	}

	/// <summary>
	/// Only the ball's x is checked: the roll counts as out of bounds beyond 10 units either side
	/// of the lane centre.
	/// </summary>
	public virtual bool Ball_Is_Out_Of_Bounds()
	{
		return ( m_active_ball_trans.position.x < -10 || m_active_ball_trans.position.x > 10) ;	
	}


	/// <summary>
	/// Gives 3D objects press-and-release button behaviour using the first touch. A touch that
	/// begins over an object presses it. Releasing over that same object activates it, and
	/// releasing elsewhere cancels. Dragging off and back on cancels and re-presses once each.
	/// </summary>
	public virtual void In_Game_Menus()
	{			
		if (InputTools.Get_Touch_Count() > 0)
		{
			Touch t;
			t = new Touch();
			
			if (!InputTools.is_using_mouse)
	    		t = Input.GetTouch(0);
	    	
			var ray = Camera.main.ScreenPointToRay(InputTools.Get_Position(t));
			RaycastHit hit = new RaycastHit();
			
			// START CLICKING BUTTON BY TOUCHING IT
			if (InputTools.Phase_is_Began(t))
			{		
		    	// Cleared first, so a touch that starts over nothing cannot complete a press on
		    	// release.
		    	m_down_button = null;
		    	if (Physics.Raycast(ray, out hit, 100))
		    	{			    		
			    	var touch_obj = hit.collider.gameObject;
					m_down_button = touch_obj;
					Button_Down(touch_obj);			    	
				}
			}

			// LET MUST LET GO AND IS OBJECT THE SAME ONE THE MOUSE STARTED PRESSING
			else if (InputTools.Phase_is_Ended(t))
			{
				// Releasing over nothing neither activates nor cancels.
				if (Physics.Raycast(ray, out hit, 100))
		    	{						    		
			    	var touch_obj = hit.collider.gameObject;
			    	
			    	// BUTTON PRESS CONFIRMED
			    	if (touch_obj == m_down_button)
			    	{
						Button_Up(touch_obj);			    		
					}
					else
					{
						Button_Cancel(m_down_button);
					}
				}
			}
			else
			{
				// For moved or stationary phases, the flag stops repeated cancels or re-presses
				// while the finger stays on the same side of the button.
				if (Physics.Raycast(ray, out hit, 100))
		    	{						    		
			    	var touch_obj = hit.collider.gameObject;
			    	if (touch_obj != m_down_button)
			    	{
			    		if (!m_original_button_cancelled)
			    			Button_Cancel(m_down_button);				    		
					}
					else
					{
						if (m_original_button_cancelled)
				    		Button_Down(touch_obj);											    		
					}
				}
			}
		}			
	}
		
	/// <summary>
	/// Called on press and again on each return to the button. During a roll, the arrows change the
	/// ball's sideways velocity by 0.4 per press, left negative and right positive.
	/// </summary>
	public virtual void Button_Down(GameObject touched_object)
	{
		m_original_button_cancelled = false;		
		
		if (touched_object == OBJ_LEFT_ARROW && m_camera_following_ball)
		{			
			float new_x_velocity = m_active_ball_trans.gameObject.rigidbody.velocity.x - 0.4f;
			
			m_active_ball_trans.gameObject.rigidbody.velocity = 
				new Vector3(
					new_x_velocity,
					m_active_ball_trans.gameObject.rigidbody.velocity.y,
					m_active_ball_trans.gameObject.rigidbody.velocity.z);
		}
		else if (touched_object == OBJ_RIGHT_ARROW && m_camera_following_ball)
		{						
			float new_x_velocity = m_active_ball_trans.gameObject.rigidbody.velocity.x + 0.4f;
			
			m_active_ball_trans.gameObject.rigidbody.velocity = 
				new Vector3(
					new_x_velocity,
					m_active_ball_trans.gameObject.rigidbody.velocity.y,
					m_active_ball_trans.gameObject.rigidbody.velocity.z);					
		}
	}
	
	public virtual void Button_Up(GameObject touched_object)
	{		
		// Marks the press as finished before acting on it, so a later drag back onto the object
		// counts as a new press.
		Button_Cancel(touched_object);		
		if (touched_object == OBJ_B_BACK_TO_GAME)
		{						
			// An x of -3 slides the scoreboard display off screen, and 3 brings it back.
			int scoreboard_camera_pos = -3;
			TRANS_IN_GAME_DISPLAY.localPosition = new Vector3(scoreboard_camera_pos, TRANS_IN_GAME_DISPLAY.localPosition.y, TRANS_IN_GAME_DISPLAY.localPosition.z);
		}
		else if (touched_object == OBJ_B_GOTO_SCOREBOARD)
		{
			int scoreboard_camera_pos = 3;
			TRANS_IN_GAME_DISPLAY.localPosition = new Vector3(scoreboard_camera_pos, TRANS_IN_GAME_DISPLAY.localPosition.y, TRANS_IN_GAME_DISPLAY.localPosition.z );			
		}
		else if (touched_object == OBJ_B_MM_AD_SPACE)
		{
			// Opens a store page in the platform's app market.
			Application.OpenURL("market://details?id=com.cyrabex.GobbleGator");	
		}
		else if (touched_object == OBJ_B_GOTO_MAIN_MENU)
		{
			// Both this and the quit-confirm button reload the "Bowling" scene.
			Application.LoadLevel("Bowling");
		}
		else if (touched_object == OBJ_B_QUIT)
		{
			OBJ_QUIT_POPUP.SetActiveRecursively(true);
		}
		else if (touched_object == OBJ_B_QUIT_YES)
		{
			Application.LoadLevel("Bowling");
		}
		else if (touched_object == OBJ_B_QUIT_NO)
		{
			OBJ_QUIT_POPUP.SetActiveRecursively(false);
		}			
	}
	
	/// <summary>
	/// The argument is ignored. Cancelling only sets the flag that In_Game_Menus checks.
	/// </summary>
	public virtual void Button_Cancel(GameObject touched_object)
	{
		m_original_button_cancelled = true;
	}
	
	public virtual void Main ()
	{		
	}
}

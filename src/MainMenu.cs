/*
 * Runs the game scene's title menu and the camera move into play. Start lays out the menu and
 * scoreboards for the ad or no-ad version and fills in the best-score texts. When
 * State.play_again_mode was saved by Play_Again before the reload, Start skips the menu and starts
 * that mode at once. Update spins the camera while the menu is up, moves it toward the gameplay
 * pose when a round starts, and turns raycast presses into Button_Down, Button_Up and
 * Button_Cancel, with InputTools holding the pressed object between frames. A Setup_*_Mode call
 * must come before Start_Game_Button, because it fills in the speeds and end pose that Update
 * reads.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MainMenu : MonoBehaviour {
	
	bool m_original_button_cancelled;
	
	public Transform TRANS_PLAYER_2;
	
	public Transform TRANS_CAMERA;
	/// <summary>
	/// Gameplay camera pose for solo and versus-computer, and the pose the start flight ends at in
	/// those modes.
	/// </summary>
	Vector3 ONE_P_CAMERA_POSITION = new Vector3(0,7.82f,-7.33f);
	Vector3 ONE_P_CAMERA_ANGLES = new Vector3(45,0,0);
	
	public GameObject OBJ_B_SOLO_GAME;
	public GameObject OBJ_B_VS_COMPUTER;
	public GameObject OBJ_B_VS_PLAYER;
	
	public GameObject OBJ_B_MORE_GAMES;
	public GameObject OBJ_B_UPGRADE;
	public GameObject OBJ_B_GO_TO_GGG;
	
	public GameObject OBJ_B_START_CLASSIC_SOLO_GAME;
	public GameObject OBJ_B_LOAD_TIKI_RIVER;
	public GameObject OBJ_TIKI;
	public GameObject OBJ_GOTO_MAIN_MENU_FROM_UPGRADE_MENU;
	public GameObject OBJ_GOTO_MAIN_MENU_FROM_SOLO_MENU;
	
	public Monkey S_MONKEY;
	
	public Renderer RENDERER_NEW;
	
	/// <summary>
	/// Pose the monkey gets once Ads_Setup takes it off its parent.
	/// </summary>
	Vector3 FULL_VERSION_MAIN_MENU_POSITION = new Vector3(4.968f,1.21f,-6.35f);
	Vector3 FULL_VERSION_MAIN_MENU_ANGLES = new Vector3(0,310.05f,0);
	
	public Transform TRANS_MAIN_MENU;
	public GameObject OBJ_GOTO_MAIN_MENU;
	
	public GameObject OBJ_T_BEST_SOLO_LABEL;
	public TextMesh TEXT_BEST_SOLO_TIME;
	public GameObject OBJ_T_BEST_VS_CPU_LABEL;
	
	public TextMesh TEXT_BEST_VS_CPU_SCORE;
	public GameObject OBJ_T_PLAY_AGAIN;
	
	public GameObject OBJ_AD_SPACE;
	
	Color NOT_SELECTED_TEXT_COLOR = Color.white;
	Color SELECTED_COLOR = new Color(0,1,0);
	
	/// <summary>
	/// While true, Update spins the camera's parent; Start_Game_Button clears it.
	/// </summary>
	bool m_spinning_camera_in_menu = true;
	GameObject m_selected_mode_object;
	
	/// <summary>
	/// Each ADS_ array is indexed by ads_enabled from Ads_Setup: entry 0 when ads are off, entry 1
	/// when the ad space shows.
	/// </summary>
	float[] ADS_SOLO_TIMER_Y = new float[]{2.93453f,2.4f};
	float[] ADS_PLAYER2_SCOREBOARD_Y = new float[]{0.4023859f,0.3186783f};
	float[] ADS_BEST_SOLO_LABEL_Y = new float[]{2.613627f,2.53f};
	float[] ADS_BEST_PLAYER_VS_CPU_Y = new float[]{2.613627f,2.53f};
	float[] ADS_MAIN_MENU_Y = new float[]{0.063f,-0.21f};
	Vector3[] ADS_TWO_P_CAMERA_POSITION = new Vector3[]{new Vector3(0,10,  1.1f),new Vector3(0,11.716f,1.955f)};
	
	/// <summary>
	/// Pose the camera jumps to when a round starts, before Update moves it to
	/// m_final_cam_start_position.
	/// </summary>
	Vector3 ROUND_STARTING_CAMERA_POS = new Vector3(8,3,1.2f);
	Vector3 ROUND_STARTING_CAMERA_ANGLES = new Vector3(20,270,0);
	
	/// <summary>
	/// Per-second rates filled in by the Setup_*_Mode methods. Update applies them with a negated
	/// delta, so the round-start to gameplay difference moves the camera toward the gameplay pose.
	/// </summary>
	Vector3 m_starting_camera_pos_speed;
	Vector3 m_starting_camera_angles_speed;
	
	float GAME_STARTING_CAM_ROTATE_SPEED = -0.2f;
	float GAME_STARTING_CAM_MOVE_SPEED = 0.6f;
	
	/// <summary>
	/// Set by Start_Game_Button; Update clears it once the camera's x reaches the final x.
	/// </summary>
	bool m_moving_camera_at_start = false;
	float m_final_camera_position_x = 0;
	float m_final_camera_angle_x = 0;
	Vector3 m_final_cam_start_position;
	Vector3 m_final_cam_start_angles;
	
	public TextMesh iap_test_text;
	
	/// <summary>
	/// Ads are on only when State.full_version is 0. That 0 or 1 picks a local y for the timer,
	/// both best-score labels, the menu and the player 2 scoreboard, and leaves x and z as they
	/// were. The monkey is set dancing, detached and scaled by four, so every run scales it again.
	/// The two-second wait comes after all the work.
	/// </summary>
	public virtual IEnumerator Ads_Setup(){	
		int ads_enabled = 0;
		if(State.full_version == 0){
			ads_enabled = 1;
		}
		if(ads_enabled == 0){
			OBJ_AD_SPACE.active = false;
		}
		S_MONKEY.gameObject.SetActiveRecursively(true);
		
		S_MONKEY.Dance();
		Transform monkey_transform = S_MONKEY.transform;
		monkey_transform.parent = null;
		monkey_transform.position = FULL_VERSION_MAIN_MENU_POSITION;
		monkey_transform.eulerAngles = FULL_VERSION_MAIN_MENU_ANGLES;
		monkey_transform.localScale = monkey_transform.localScale*4;
		
		float y = ADS_SOLO_TIMER_Y[ads_enabled];
		Vector3 p = State.game_script.TEXT_SINGLE_PLAYER_TIMER.transform.localPosition;
		p.y = y;
		State.game_script.TEXT_SINGLE_PLAYER_TIMER.transform.localPosition = p;
		
		y = ADS_BEST_PLAYER_VS_CPU_Y[ads_enabled];
		p = OBJ_T_BEST_VS_CPU_LABEL.transform.localPosition;
		p.y = y;
		OBJ_T_BEST_VS_CPU_LABEL.transform.localPosition = p;
		
		y = ADS_BEST_SOLO_LABEL_Y[ads_enabled];
		p = OBJ_T_BEST_SOLO_LABEL.transform.localPosition;
		p.y = y;
		OBJ_T_BEST_SOLO_LABEL.transform.localPosition = p;
		
		y = ADS_MAIN_MENU_Y[ads_enabled];
		p = TRANS_MAIN_MENU.localPosition;
		p.y = y;
		TRANS_MAIN_MENU.localPosition = p;
		
		y = ADS_PLAYER2_SCOREBOARD_Y[ads_enabled];
		p = State.game_script.TRANS_P2_SBOARD.localPosition;
		p.y = y;
		State.game_script.TRANS_P2_SBOARD.localPosition = p;
		
		// Setup_Player_Vs_Player_Mode reads this. Start launches this coroutine before any mode
		// setup, and the code before the first yield runs at once, so the value is ready in time.
		State.two_player_camera_position = ADS_TWO_P_CAMERA_POSITION[ads_enabled];
		
		// The upgrade button shows only in the version with ads.
		OBJ_B_UPGRADE.active = State.full_version == 0;
		
		
		yield return new WaitForSeconds(2);	
	}
	
	public virtual void Start () {
		OBJ_TIKI.active = true;
		
		StartCoroutine(Ads_Setup());
		
		Vector3 menu_position = this.transform.localPosition;
		menu_position.x = 0;
		this.transform.localPosition = menu_position;
		
		// This must not be null before Setup_Solo_Mode, which first resets the color of the
		// previous selection.
		m_selected_mode_object = OBJ_B_SOLO_GAME;
		
		Setup_Solo_Mode();
		
		// Replaces the pose Setup_Solo_Mode just set with the menu view; while spinning, Update
		// also pins the camera's local z to -5.
		TRANS_CAMERA.position = new Vector3(0,5,0);
		TRANS_CAMERA.eulerAngles = new Vector3(25,0,0);
		
		// With no saved first solo score, the label moves 50 units up in local y; the
		// versus-computer label gets the same treatment below.
		if(!PlayerPrefs.HasKey(   "high_score0")){
			float y = OBJ_T_BEST_SOLO_LABEL.transform.localPosition.y+50;
			Vector3 p = OBJ_T_BEST_SOLO_LABEL.transform.localPosition;
			p.y = y;
			OBJ_T_BEST_SOLO_LABEL.transform.localPosition = p;
		}
		if(!PlayerPrefs.HasKey(   "high_vs_cpu0")){
			float y2 = OBJ_T_BEST_VS_CPU_LABEL.transform.localPosition.y+50;
			Vector3 p2 = OBJ_T_BEST_VS_CPU_LABEL.transform.localPosition;
			p2.y = y2;
			OBJ_T_BEST_VS_CPU_LABEL.transform.localPosition = p2;
		}
		
		TEXT_BEST_SOLO_TIME.text = GenTools.Truncate_Number_Two_Digits(State.game_script.Get_Best_Time_And_Adjust_For_Update());
		TEXT_BEST_VS_CPU_SCORE.text = State.game_script.Get_Best_Vs_CPU_Score().ToString();
		
		Set_Render_Queues();
		Set_Text_Color();
		
		// play_again_mode holds the mode that Play_Again saved: 1 solo, 2 versus computer, 3 two
		// players; any other value leaves the menu open.
		if(State.play_again_mode == 1){
			Setup_Solo_Mode();
			Start_Game_Button();
		}else if(State.play_again_mode == 2){
			Setup_Player_Vs_Computer_Mode();
			Start_Game_Button();
			// Rebuilds the win icons counted in State, numbered from 1, with the second argument
			// picking the player.
			for(int i=0;i<State.duck_win_icons_per_player[0];i++){
				State.game_script.S_P1_SBOARD.Add_Duck_Win_Icon(i+1,0);
			}
			for(int i=0;i<State.duck_win_icons_per_player[1];i++){
				State.game_script.S_P1_SBOARD.Add_Duck_Win_Icon(i+1,1);
			}
		}else if(State.play_again_mode == 3){
			Setup_Player_Vs_Player_Mode();
			Start_Game_Button();
			for(int i=0;i<State.duck_win_icons_per_player[0];i++){
				State.game_script.S_P1_SBOARD.Add_Duck_Win_Icon(i+1,0);
			}
			for(int i=0;i<State.duck_win_icons_per_player[1];i++){
				State.game_script.S_P2_SBOARD.Add_Duck_Win_Icon(i+1,1);
			}
		}
	}
	
	public virtual void Set_Text_Color(){
		TEXT_BEST_SOLO_TIME.gameObject.renderer.material.color = NOT_SELECTED_TEXT_COLOR;
		OBJ_T_BEST_SOLO_LABEL.gameObject.renderer.material.color = NOT_SELECTED_TEXT_COLOR;
	}
	
	/// <summary>
	/// The listed materials get queue 12000 and RENDERER_NEW gets 12010, so in Unity it is drawn
	/// after them.
	/// </summary>
	public virtual void Set_Render_Queues(){
		int q = 12000;
		OBJ_B_GO_TO_GGG.renderer.material.renderQueue = q;
		OBJ_B_SOLO_GAME.renderer.material.renderQueue = q;
		OBJ_B_VS_COMPUTER.renderer.material.renderQueue = q;
		TEXT_BEST_SOLO_TIME.renderer.material.renderQueue = q;
		TEXT_BEST_VS_CPU_SCORE.renderer.material.renderQueue = q;
		OBJ_GOTO_MAIN_MENU.renderer.material.renderQueue = q;
		OBJ_T_PLAY_AGAIN.renderer.material.renderQueue = q;
		OBJ_T_BEST_SOLO_LABEL.renderer.material.renderQueue = q;
		RENDERER_NEW.material.renderQueue = q+10;
	}
	
	/// <summary>
	/// Player 2 goes to x = 100 here, while the other two modes put it at x = 0. The highlight
	/// moves from the old selection to this button.
	/// </summary>
	public virtual void Setup_Solo_Mode(){
		State.game_mode = 1;
		
		Vector3 player_2_position = TRANS_PLAYER_2.position;
		player_2_position.x = 100;
		TRANS_PLAYER_2.position = player_2_position;
		TRANS_CAMERA.position = ONE_P_CAMERA_POSITION;
		TRANS_CAMERA.eulerAngles = ONE_P_CAMERA_ANGLES;
		m_selected_mode_object.renderer.material.color = NOT_SELECTED_TEXT_COLOR;
		m_selected_mode_object = OBJ_B_SOLO_GAME;
		m_selected_mode_object.renderer.material.color = SELECTED_COLOR;
		
		// Worked rates: position ((8,3,1.2) - (0,7.82,-7.33)) * 0.6 = (4.8, -2.892, 5.118) and
		// angles (20-45, 270, 0) * -0.2 = (5, -54, 0).
		m_starting_camera_pos_speed = (ROUND_STARTING_CAMERA_POS-ONE_P_CAMERA_POSITION)*GAME_STARTING_CAM_MOVE_SPEED;
		m_starting_camera_angles_speed = (ROUND_STARTING_CAMERA_ANGLES-ONE_P_CAMERA_ANGLES)*GAME_STARTING_CAM_ROTATE_SPEED;
		
		m_final_cam_start_position = ONE_P_CAMERA_POSITION;
		m_final_cam_start_angles = ONE_P_CAMERA_ANGLES;
	}
	
	public virtual void Setup_Player_Vs_Computer_Mode(){
		State.game_mode = 2;
		
		Vector3 player_2_position = TRANS_PLAYER_2.position;
		player_2_position.x = 0;
		TRANS_PLAYER_2.position = player_2_position;
		TRANS_CAMERA.position = ONE_P_CAMERA_POSITION;
		TRANS_CAMERA.eulerAngles = ONE_P_CAMERA_ANGLES;
		m_selected_mode_object.renderer.material.color = NOT_SELECTED_TEXT_COLOR;
		m_selected_mode_object = OBJ_B_VS_COMPUTER;
		m_selected_mode_object.renderer.material.color = SELECTED_COLOR;
		
		m_starting_camera_pos_speed = (ROUND_STARTING_CAMERA_POS-ONE_P_CAMERA_POSITION)*GAME_STARTING_CAM_MOVE_SPEED;
		m_starting_camera_angles_speed = (ROUND_STARTING_CAMERA_ANGLES-ONE_P_CAMERA_ANGLES)*GAME_STARTING_CAM_ROTATE_SPEED;
		
		m_final_cam_start_position = ONE_P_CAMERA_POSITION;
		m_final_cam_start_angles = ONE_P_CAMERA_ANGLES;
	}
	
	/// <summary>
	/// Uses the camera position Ads_Setup stored in State and a straight-down 90-degree pitch as
	/// both the menu pose and the end pose of the flight.
	/// </summary>
	public virtual void Setup_Player_Vs_Player_Mode(){
		State.game_mode = 3;
		
		Vector3 player_2_position = TRANS_PLAYER_2.position;
		player_2_position.x = 0;
		TRANS_PLAYER_2.position = player_2_position;
		TRANS_CAMERA.position = State.two_player_camera_position;
		TRANS_CAMERA.eulerAngles = new Vector3(90,0,0);
		m_selected_mode_object.renderer.material.color = NOT_SELECTED_TEXT_COLOR;
		m_selected_mode_object = OBJ_B_VS_PLAYER;
		m_selected_mode_object.renderer.material.color = SELECTED_COLOR;
		
		m_starting_camera_pos_speed = (ROUND_STARTING_CAMERA_POS-State.two_player_camera_position)*GAME_STARTING_CAM_MOVE_SPEED;
		m_starting_camera_angles_speed = (ROUND_STARTING_CAMERA_ANGLES-new Vector3(90,0,0))*GAME_STARTING_CAM_ROTATE_SPEED;
		
		m_final_cam_start_position = State.two_player_camera_position;
		m_final_cam_start_angles = new Vector3(90,0,0);
	}
	
	public virtual void Go_To_Main_Menu(){
		if(!State.game_over){
			return;
		}
		State.Reset_Static_Vars();
		Application.LoadLevel(State.this_game);
		State.Reset_Duck_Win_Icons();
	}

	public virtual void Play_Again(){
		if(!State.game_over){
			return;
		}
		// Play_Again keeps only the mode across the reset and reload.
		int current_game_mode = State.game_mode; //need to store it because reset sets all static vars back to normal
		State.Reset_Static_Vars();
		State.play_again_mode = current_game_mode;
		Application.LoadLevel(State.this_game);
	}
	
	public virtual void Update () {
		// Turns the camera's parent 25 degrees per second about world up, so the camera must have
		// a parent.
		if(m_spinning_camera_in_menu){
			Vector3 camera_local_position = TRANS_CAMERA.localPosition;
			camera_local_position.z = -5;
			TRANS_CAMERA.localPosition = camera_local_position;
			TRANS_CAMERA.parent.Rotate(Vector3.up*Time.deltaTime*25);
		}
		// For solo, x falls 4.8 per second from 8, so it reaches 0 after about 1.67 s. In that
		// time pitch rises 5*3 = 15 per second, from 20 to about 45, and yaw rises 54 per second,
		// from 270 to about 360. In mode 3 the pitch gets the scaled rate plus 60 degrees per
		// second.
		if(m_moving_camera_at_start){
			float delta = Time.deltaTime;
			TRANS_CAMERA.position += m_starting_camera_pos_speed*-delta;
			if(State.game_mode == 3){
				TRANS_CAMERA.eulerAngles += m_starting_camera_angles_speed*-delta;
				Vector3 angles = TRANS_CAMERA.eulerAngles;
				angles.x = TRANS_CAMERA.eulerAngles.x + delta*60;
				TRANS_CAMERA.eulerAngles = angles;
			}else{
				Vector3 angles = TRANS_CAMERA.eulerAngles;
				angles.x = TRANS_CAMERA.eulerAngles.x + m_starting_camera_angles_speed.x*delta*3;
				TRANS_CAMERA.eulerAngles = angles;
				angles = TRANS_CAMERA.eulerAngles;
				angles.y = TRANS_CAMERA.eulerAngles.y + m_starting_camera_angles_speed.y*-delta;
				TRANS_CAMERA.eulerAngles = angles;
				angles = TRANS_CAMERA.eulerAngles;
				angles.z = TRANS_CAMERA.eulerAngles.z + m_starting_camera_angles_speed.z*-delta;
				TRANS_CAMERA.eulerAngles = angles;
			}
			
			// Only x is checked. Once it passes the target, position and angles snap to the stored
			// end pose, which hides any overshoot.
			if(TRANS_CAMERA.position.x <= m_final_cam_start_position.x){
				
				TRANS_CAMERA.position = m_final_cam_start_position;
				TRANS_CAMERA.eulerAngles = m_final_cam_start_angles;
				
				m_moving_camera_at_start = false;
			}
		}
		
		// Touch 0 is read only when the mouse is not in use; otherwise an empty Touch goes to the
		// InputTools helpers. Rays reach 100 units.
		if(InputTools.Get_Touch_Count() > 0){
			Touch t = new Touch();
			if(!InputTools.is_using_mouse){
				t = Input.GetTouch(0);
			}
			
			Ray interactionRay = new Ray();
			interactionRay = Camera.main.ScreenPointToRay(InputTools.Get_Position(t));
			RaycastHit hit = new RaycastHit();
			
			if(InputTools.Phase_is_Began(t)){
				// Cleared first, so a press that hits nothing leaves no pressed object.
				InputTools.m_down_button = null;
				if(Physics.Raycast(interactionRay,out hit,100)){
					GameObject touched_object = hit.collider.gameObject;
					InputTools.m_down_button = touched_object;
					Button_Down(touched_object);
				}
			}else if(InputTools.Phase_is_Ended(t)){
				// On release, Button_Up fires only over the object that was pressed; over another
				// object the press is cancelled, and a release over nothing does neither.
				if(Physics.Raycast(interactionRay,out hit,100)){
					GameObject touched_object = hit.collider.gameObject;
					if(touched_object == InputTools.m_down_button){
						Button_Up(touched_object);
					}else{
						Button_Cancel(InputTools.m_down_button);
					}
				}
				
			}else{
				// While held, leaving the pressed object cancels once, because the flag guards it;
				// coming back calls Button_Down again, which clears the flag.
				if(Physics.Raycast(interactionRay,out hit,100)){
					GameObject touched_object = hit.collider.gameObject;
					if(touched_object != InputTools.m_down_button){
						if(!InputTools.m_original_button_cancelled){
							Button_Cancel(InputTools.m_down_button);
						}
					}else{
						if(InputTools.m_original_button_cancelled){
							Button_Down(touched_object);
						}
					}
					
				}
			}
		}
		
	}
	
	/// <summary>
	/// Only clears the shared cancel flag; nothing visual changes here.
	/// </summary>
	public virtual void Button_Down(GameObject touched_object){
		InputTools.m_original_button_cancelled = false;
	}
	
	/// <summary>
	/// Puts the camera at the round-start pose for Update's flight and moves the menu to world x =
	/// 100. Start_Game is started on the game script, so that coroutine belongs to that object.
	/// </summary>
	public virtual void Start_Game_Button (){
		TRANS_CAMERA.position = ROUND_STARTING_CAMERA_POS;
		TRANS_CAMERA.eulerAngles = ROUND_STARTING_CAMERA_ANGLES;
		
		m_moving_camera_at_start = true;
		
		Vector3 main_menu_position = TRANS_MAIN_MENU.position;
		main_menu_position.x = 100;
		TRANS_MAIN_MENU.position = main_menu_position;
		State.game_script.StartCoroutine(State.game_script.Start_Game());
		
		
		m_spinning_camera_in_menu = false;
	}
	
	/// <summary>
	/// Button_Cancel runs first, so the cancel flag is set after every release. The menu's local x
	/// becomes -3 for the solo button, 3 for upgrade and 0 for either back button.
	/// </summary>
	public virtual void Button_Up(GameObject touched_object){
		Button_Cancel(touched_object);
		Vector3 main_menu_position;
		if(touched_object == OBJ_B_SOLO_GAME){
			main_menu_position = TRANS_MAIN_MENU.localPosition;
			main_menu_position.x = -3;
			TRANS_MAIN_MENU.localPosition = main_menu_position;
		}else if(touched_object == OBJ_B_START_CLASSIC_SOLO_GAME){
			m_spinning_camera_in_menu = false;	
			Setup_Solo_Mode();
			Start_Game_Button(); 
		}else if(touched_object == OBJ_B_VS_COMPUTER){
			m_spinning_camera_in_menu = false;
			Setup_Player_Vs_Computer_Mode();
			Start_Game_Button();
		}else if(touched_object == OBJ_B_VS_PLAYER){
			m_spinning_camera_in_menu = false;
			Setup_Player_Vs_Player_Mode();
			Start_Game_Button();
		}else if(touched_object == OBJ_GOTO_MAIN_MENU){
			Go_To_Main_Menu();
		}else if(touched_object == OBJ_T_PLAY_AGAIN){
			Play_Again();
		}else if(touched_object == OBJ_B_UPGRADE) {
			S_MONKEY.Monkey_Upgrade_Button();
			main_menu_position = TRANS_MAIN_MENU.localPosition;
			main_menu_position.x = 3;
			TRANS_MAIN_MENU.localPosition = main_menu_position;
		}else if(touched_object == OBJ_B_GO_TO_GGG){
			// Only stores a PlayerPrefs flag; nothing else happens here.
			PlayerPrefs.SetInt("_itunes_get_full_version",1);
		}else if(touched_object == OBJ_GOTO_MAIN_MENU_FROM_UPGRADE_MENU) {
			main_menu_position = TRANS_MAIN_MENU.localPosition;
			main_menu_position.x = 0;
			TRANS_MAIN_MENU.localPosition = main_menu_position;
			// Going back from upgrade also hides the monkey that Ads_Setup turned on.
			S_MONKEY.gameObject.SetActiveRecursively(false);
		}else if(touched_object == OBJ_GOTO_MAIN_MENU_FROM_SOLO_MENU) {
			main_menu_position = TRANS_MAIN_MENU.localPosition;
			main_menu_position.x = 0;
			TRANS_MAIN_MENU.localPosition = main_menu_position;
		}else if(touched_object == OBJ_B_MORE_GAMES){
			Application.OpenURL("http://moregames.example/.htm");
		}else if(touched_object == OBJ_B_LOAD_TIKI_RIVER){
			Application.LoadLevel("TikiRiver");
		}else if(touched_object == OBJ_AD_SPACE){
			Application.OpenURL("http://itunes.apple.com/us/app/pin-the-donkey/id336983387?mt=8");
		}
		
				
	}
	
	/// <summary>
	/// The flag set here is what Update's held branch checks before cancelling or pressing again.
	/// </summary>
	public virtual void Button_Cancel(GameObject touched_object){
		InputTools.m_original_button_cancelled = true;
	}
}

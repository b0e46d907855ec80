/*
 * Runs a timed round in which ducks stream down four lanes and the player taps a button to eat
 * them. Awake registers the script in State.TR_game_script for ducks to call back. Start_Game sets
 * State.game_in_progress and starts Run_Timer, which spawns waves until time runs out. Game_Over,
 * reached from Check_For_Game_Over once no ducks remain, clears the flag and starts the
 * eaten-icons panel sliding. When the panel arrives, Count_Score_And_Display tallies points and
 * opens the game-over menu and scoreboard. Update also raycasts each new touch and forwards hits
 * on the player button.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class TR_Game : MonoBehaviour
{
	public TextMesh TEXT_TIMER;
	private int m_time_limit = 30;
	public GameObject OBJ_RED_DUCKS_EATEN_ICON;
	public GameObject OBJ_YELLOW_DUCKS_EATEN_ICON;
	public TextMesh TEXT_RED_DUCKS_EATEN;
	public TextMesh TEXT_YELLOW_DUCKS_EATEN;
	public TextMesh TEXT_TOTAL_SCORE;
	private int m_red_ducks_eaten;
	private int m_yellow_ducks_eaten;
	public GameObject OBJ_B_PLAYER_BUTTON;
	public GameObject[] PREFAB_DUCKS;
	public PlayerButton S_PLAYER_BUTTON;
	public Transform[] SPAWN_POINTS;
	public Transform TRANS_DUCKS_EATEN_ICON;
	private Vector3 m_duck_icons_target_pos = new Vector3(1.57f, 1.21f, 1.83f);
	private Vector3 m_duck_icons_move_speed;
	private bool m_moving_icons;
	public ScoreboardTool S_SCOREBOARD_30_SEC_DUCKS_EATEN;
	public TR_GlitterBomb[] A_GLITTER_BOMB_SCRIPTS;
	
	public virtual void Awake()
	{
		State.TR_game_script = this;
	}
	
	public virtual void Start()
	{
		// The full version raises the icon panel and its target, and moves and tilts this object
		// to a fixed pose.
		if (State.full_version == 1)
		{
			m_duck_icons_target_pos.y = m_duck_icons_target_pos.y + 0.3f;
			var local_pos = TRANS_DUCKS_EATEN_ICON.localPosition;
			local_pos.y = TRANS_DUCKS_EATEN_ICON.localPosition.y + 0.7f;
			TRANS_DUCKS_EATEN_ICON.localPosition = local_pos;
			local_pos = transform.localPosition;
			local_pos.y = 1.587716f;
			transform.localPosition = local_pos;
			local_pos = transform.localPosition;
			local_pos.z = - 2.321283f;
			transform.localPosition = local_pos;
			var local_angles = transform.localEulerAngles;
			local_angles.x = 17;
			transform.localEulerAngles = local_angles;
		}
		OBJ_RED_DUCKS_EATEN_ICON.renderer.material.color = Color.red;
		OBJ_YELLOW_DUCKS_EATEN_ICON.renderer.material.color = Color.yellow;
	}
	
	public virtual void Start_Game()
	{
		State.game_in_progress = true;
		StartCoroutine_Auto(Run_Timer());
	}
	
	public virtual void Check_For_Game_Over()
	{
		if (State.balls_in_the_game <= 0)
		{
			Game_Over();
		}
	}
	
	/// <summary>
	/// Two spawn waves per second; the timer text drops by one each full second. A round that has
	/// ended stops both.
	/// </summary>
	public virtual IEnumerator Run_Timer()
	{
		while (m_time_limit > 0 && State.game_in_progress)
		{
			Spawn_Ducks();
			yield return new WaitForSeconds(0.5f);
			if (!State.game_in_progress) break;
			Spawn_Ducks();
			yield return new WaitForSeconds(0.5f);
			m_time_limit = m_time_limit - 1;
			TEXT_TIMER.text = m_time_limit.ToString();
		}
	}
	
	public virtual void Spawn_Ducks()
	{
		// Range with ints excludes the upper bound, so each wave has 1 or 2 ducks.
		var duck_count = UnityEngine.Random.Range(1, 3);
		var available_spots = new UnityScript.Lang.Array(new object[]{0, 1, 2, 3});
		for (var i = 0; i < duck_count; i++)
		{
			// Removing each pick from the list keeps two ducks in one wave out of the same lane;
			// the lane index also selects the prefab and spawn point.
			var startIndex = UnityEngine.Random.Range(0, available_spots.length);
			var starting_position = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(available_spots[startIndex]);
			available_spots.RemoveAt(startIndex);
			var spawn_point = SPAWN_POINTS[starting_position];
			var duck = (GameObject)Instantiate(PREFAB_DUCKS[starting_position], spawn_point.position, spawn_point.rotation);
			var duck_script = (TR_Duck)duck.GetComponent(typeof(TR_Duck));
			duck_script.m_lane = starting_position;
		}
	}
	
	public virtual void Game_Over()
	{
		// Returning early when no round is running makes later calls do nothing, so the slide
		// starts only once.
		if (!State.game_in_progress)
		{
			return;
		}
		State.game_in_progress = false;
		// The speed vector points from the target to the panel with length 6; Move_Icons_And_Count
		// subtracts it, so the panel travels toward the target at 6 units per second.
		m_duck_icons_move_speed = TRANS_DUCKS_EATEN_ICON.localPosition - m_duck_icons_target_pos;
		m_duck_icons_move_speed.Normalize();
		m_duck_icons_move_speed *= 6;
		m_moving_icons = true;
	}
	
	public virtual void Add_Score(string duck_color)
	{
		if (duck_color == "yellow")
		{
			m_yellow_ducks_eaten = m_yellow_ducks_eaten + 1;
			TEXT_YELLOW_DUCKS_EATEN.text = m_yellow_ducks_eaten.ToString();
		}
		else if (duck_color == "red")
		{
			m_red_ducks_eaten = m_red_ducks_eaten + 1;
			TEXT_RED_DUCKS_EATEN.text = m_red_ducks_eaten.ToString();
		}
	}
	
	public virtual IEnumerator Count_Score_And_Display()
	{
		State.sound_script.play_menu_sfx("ching");
		// Red ducks score 5 and yellow 2: 3 red and 4 yellow give 15 + 8 = 23.
		int red_score = m_red_ducks_eaten * 5;
		TEXT_RED_DUCKS_EATEN.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(TEXT_RED_DUCKS_EATEN.text, Boo.Lang.Runtime.RuntimeServices.op_Addition(@" x5 = ", red_score));
		yield return new WaitForSeconds(0.5f);
		State.sound_script.play_menu_sfx("ching");
		int yellow_score = m_yellow_ducks_eaten * 2;
		TEXT_YELLOW_DUCKS_EATEN.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(TEXT_YELLOW_DUCKS_EATEN.text, Boo.Lang.Runtime.RuntimeServices.op_Addition(@" x2 = ", yellow_score));
		yield return new WaitForSeconds(0.5f);
		State.sound_script.play_menu_sfx("ching");
		int total_score = yellow_score + red_score;
		TEXT_TOTAL_SCORE.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(TEXT_TOTAL_SCORE.text, Boo.Lang.Runtime.RuntimeServices.op_Addition("Total Score: ", total_score));
		yield return new WaitForSeconds(0.5f);
		State.TR_menu_script.Game_Over_Menu();
		S_SCOREBOARD_30_SEC_DUCKS_EATEN.New_Score(total_score);
		S_SCOREBOARD_30_SEC_DUCKS_EATEN.StartCoroutine_Auto(S_SCOREBOARD_30_SEC_DUCKS_EATEN.Display_Scoreboard());
	}
	
	public virtual void Move_Icons_And_Count()
	{
		if (m_moving_icons)
		{
			var deltaTime = Time.deltaTime;
			TRANS_DUCKS_EATEN_ICON.localPosition = TRANS_DUCKS_EATEN_ICON.localPosition - m_duck_icons_move_speed * deltaTime;
			// Arrival is detected by x passing the target, which only happens when the panel
			// approaches from a smaller x; it then snaps into place and the tally starts once.
			if (TRANS_DUCKS_EATEN_ICON.localPosition.x > m_duck_icons_target_pos.x)
			{
				TRANS_DUCKS_EATEN_ICON.localPosition = m_duck_icons_target_pos;
				m_moving_icons = false;
				StartCoroutine_Auto(Count_Score_And_Display());
			}
		}
	}
	
	public virtual void Update()
	{
		Move_Icons_And_Count();
		var touch_count = InputTools.Get_Touch_Count();
		for (var i = 0; i < touch_count; i++)
		{
			Touch touch = default(Touch);
			// With mouse input no touch is read, and the default Touch is passed to InputTools
			// instead.
			if (!InputTools.is_using_mouse)
			{
				touch = Input.GetTouch(i);
			}
			var ray = Camera.main.ScreenPointToRay(InputTools.Get_Position(touch));
			RaycastHit hit = default(RaycastHit);
			// Only touches in their first phase that hit a collider within 100 units count as
			// presses.
			if (InputTools.Phase_is_Began(touch) && Physics.Raycast(ray, out hit, 100))
			{
				var touched_object = hit.collider.gameObject;
				Button_Down(touched_object, InputTools.Get_Position(touch));
			}
		}
	}
	
	public virtual void Button_Down(GameObject touched_object, Vector3 touch_position)
	{
		if (touched_object == OBJ_B_PLAYER_BUTTON)
		{
			S_PLAYER_BUTTON.Pushed_Button(touch_position);
		}
	}
	
	public virtual void Main()
	{
	}
}

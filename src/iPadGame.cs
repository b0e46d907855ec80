using UnityEngine;
using System.Collections;

[System.Serializable]
public class iPadGame : MonoBehaviour
{
	// Text
	public TextMesh TEXT_SINGLE_PLAYER_TIMER;

	// Timer
	private float m_time_at_start;
	private float m_time_since_start;

	// Scoreboards, one per seat 1..4
	public iPadScoreboard[] A_SCOREBOARD_SCRIPTS;
	public Transform[] A_TRANS_PLAYER_SCOREBOARDS;

	public GameObject OBJ_COUNTDOWN;
	public Texture[]  A_COUNTDOWN_TEXTURES;

	// Array of tracked times (best, 2nd, 3rd)
	private float[] a_scoreboard_scores = new float[] {30.0f, 35.0f, 40.0f};

	public virtual void Awake()
	{
		State.ipad_game_script = this;
	}

	// Each seat's button is the one its setup row in the menu drives.
	public virtual iPadPlayerButton Seat_Button(int seat_index)
	{
		iPadMainMenu menu = State.ipad_main_menu_script;
		iPadPlayerSetup[] setups = new iPadPlayerSetup[] {menu.S_PLAYER_1_SETUP, menu.S_PLAYER_2_SETUP, menu.S_PLAYER_3_SETUP, menu.S_PLAYER_4_SETUP};
		return setups[seat_index].S_THIS_PLAYER_BUTTON;
	}

	// A seat plays in vs mode when it has a team; solo is seat 1 alone.
	public virtual bool Seat_Is_Playing(int seat_index)
	{
		if (State.game_mode == 1)
		{
			return seat_index == 0;
		}
		return State.ipad_player_team_numbers[seat_index] != 0;
	}

	public virtual IEnumerator Countdown()
	{
		OBJ_COUNTDOWN.active = true;
		OBJ_COUNTDOWN.renderer.material.renderQueue = 12000;

		// Shows the textures from index 2 down to 0, one second each.
		for (int i = 2; i >= 0; i--)
		{
			OBJ_COUNTDOWN.renderer.material.mainTexture = A_COUNTDOWN_TEXTURES[i];

			yield return new WaitForSeconds(1);
		}

		OBJ_COUNTDOWN.active = false;
	}

	public virtual IEnumerator Start_Game()
	{
		if (State.game_mode == 1)
		{
			State.ipad_monkey_script.Enter_Solo_Position();
			Seat_Button(0).Started_Solo_Mode();

			yield return StartCoroutine(Countdown());

			// The clock starts when the countdown has ended, so the countdown is not play time.
			m_time_at_start = Time.time;
		}
		else
		{
			yield return StartCoroutine(Countdown());

			for (int i = 0; i < A_SCOREBOARD_SCRIPTS.Length; i++)
			{
				if (Seat_Is_Playing(i) && State.ipad_cpu_or_player[i] == 0)
				{
					StartCoroutine(Control_Computer_Player(Seat_Button(i)));
				}
			}
		}

		State.game_in_progress = true;
	}

	// Control a computer seat
	public virtual IEnumerator Control_Computer_Player(iPadPlayerButton button)
	{
		while (!State.game_over)
		{
			// Seats 1 and 2 aim with x, seats 3 and 4 with y, so the tap falls anywhere on screen.
			button.Pushed_Button(new Vector3(Random.Range(0, 1024), Random.Range(0, 768), 0));

			yield return new WaitForSeconds(Random.Range(0.17f, 0.32f));
		}
	}

	// Do all monitoring for input
	public virtual void Update()
	{
		if (!State.game_in_progress)
		{
			return;
		}

		// timing
		if (State.game_mode == 1 && !State.game_over)
		{
			m_time_since_start = Time.time - m_time_at_start;

			TEXT_SINGLE_PLAYER_TIMER.text = GenTools.Truncate_Number_Two_Digits(m_time_since_start);
		}

		// input
		int touch_count = InputTools.Get_Touch_Count();
		for (int i = 0; i < touch_count; i++)
		{
			Touch t = new Touch();
			if (!InputTools.is_using_mouse)
			{
				t = Input.GetTouch(i);
			}

			Ray touch_ray = Camera.main.ScreenPointToRay(InputTools.Get_Position(t));
			RaycastHit hit = new RaycastHit();

			if (InputTools.Phase_is_Began(t) && Physics.Raycast(touch_ray, out hit, 100))
			{
				Button_Down(hit.collider.gameObject, InputTools.Get_Position(t));
			}
		}
	}

	// Only a human seat that plays is worked by touch.
	public virtual void Button_Down(GameObject touched_object, Vector3 touch_position)
	{
		for (int i = 0; i < A_SCOREBOARD_SCRIPTS.Length; i++)
		{
			iPadPlayerButton button = Seat_Button(i);
			if (touched_object == button.gameObject && Seat_Is_Playing(i) && (State.game_mode == 1 || State.ipad_cpu_or_player[i] == 1))
			{
				button.Pushed_Button(touch_position);
			}
		}
	}

	public virtual void Record_Best_Time()
	{
		bool has_broken_high_score = false;
		int index_of_high_score_to_break = 0;

		// The first slot whose time the run beats strictly becomes the insert point; a tie does
		// not place.
		for (int i = 0; i < a_scoreboard_scores.Length; i++)
		{
			a_scoreboard_scores[i] = GenTools.Get_Pref("high_score" + i, 30.0f);

			if (m_time_since_start < a_scoreboard_scores[i] && !has_broken_high_score)
			{
				has_broken_high_score = true;
				index_of_high_score_to_break = i;
			}
		}

		if (has_broken_high_score)
		{
			float temp_value_1 = m_time_since_start;
			for (int i = index_of_high_score_to_break; i < a_scoreboard_scores.Length; i++)
			{
				float temp_value = a_scoreboard_scores[i];
				a_scoreboard_scores[i] = temp_value_1;
				temp_value_1 = temp_value;
			}

			for (int i = 0; i < a_scoreboard_scores.Length; i++)
			{
				PlayerPrefs.SetFloat("high_score" + i, a_scoreboard_scores[i]);
			}
		}

		TEXT_SINGLE_PLAYER_TIMER.text = "Your Time: " + GenTools.Truncate_Number_Two_Digits(m_time_since_start);
	}

	// Every seat of the team with the highest total shows its win; on a tie the lower team wins.
	public virtual void Show_Team_Results()
	{
		int[] team_totals = new int[5];
		bool[] team_plays = new bool[5];
		for (int i = 0; i < A_SCOREBOARD_SCRIPTS.Length; i++)
		{
			if (Seat_Is_Playing(i))
			{
				team_totals[State.ipad_player_team_numbers[i]] += A_SCOREBOARD_SCRIPTS[i].m_my_score;
				team_plays[State.ipad_player_team_numbers[i]] = true;
			}
		}

		int best_team = 0;
		for (int team = 1; team < team_totals.Length; team++)
		{
			if (team_plays[team] && (best_team == 0 || team_totals[team] > team_totals[best_team]))
			{
				best_team = team;
			}
		}

		for (int i = 0; i < A_SCOREBOARD_SCRIPTS.Length; i++)
		{
			if (Seat_Is_Playing(i) && State.ipad_player_team_numbers[i] == best_team)
			{
				A_SCOREBOARD_SCRIPTS[i].Show_Result(true, i);
			}
		}
	}

	public virtual void Check_For_Game_Over()
	{
		if (State.balls_in_the_game <= 0)
		{
			StartCoroutine(State.ipad_monkey_script.Dance());

			// Only the first call after the balls run out records the result.
			if (State.game_in_progress)
			{
				if (State.game_mode == 1)
				{
					Record_Best_Time();
				}
				else
				{
					Show_Team_Results();
				}

				State.game_in_progress = false;
				State.game_over = true;
			}
		}
	}

	// Started by each scoreboard once its banner is full, so it may run more than once.
	public virtual IEnumerator Game_Over()
	{
		Transform menu_button = State.ipad_main_menu_script.OBJ_GOTO_MAIN_MENU.transform;
		Vector3 menu_position = menu_button.localPosition;
		menu_position.x = -1.24f;
		menu_button.localPosition = menu_position;

		Transform again_button = State.ipad_main_menu_script.OBJ_T_PLAY_AGAIN.transform;
		Vector3 again_position = again_button.localPosition;
		again_position.x = 1.24f;
		again_button.localPosition = again_position;

		yield break;
	}

	public virtual void Main()
	{
	}
}

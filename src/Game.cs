/*
 * Runs one round of a Unity game in one of three modes chosen by State.game_mode (1 solo and
 * timed, 2 against a computer-driven player two, 3 two players). Awake registers the instance in
 * State.game_script. Start_Game runs the mode's setup coroutine, which shows a countdown and then
 * sets State.game_in_progress, and after that starts ambient duck sounds. While a round is in
 * progress, Update advances the solo timer and turns each new touch into a button press.
 * Check_For_Game_Over ends the round when State.balls_in_the_game reaches zero, and records solo
 * times or vs-computer scores into three-place tables kept in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Game: MonoBehaviour
{
	// Button
	public GameObject   BUTTON_PLAYER_1;
	/// <summary>
	/// Button_Down compares the touched object against BUTTON_PLAYER_1 and then calls this script,
	/// so the GameObject and the script must belong to the same button.
	/// </summary>
	public PlayerButton S_BUTTON_PLAYER_1;
	public GameObject BUTTON_PLAYER_2;
	public PlayerButton S_BUTTON_PLAYER_2;

	// Text
	public TextMesh TEXT_SINGLE_PLAYER_TIMER;
	public TextMesh TEXT_POST_GAME_BEST_TIME;
		
	// Timer
	private float m_time_at_start;
	/// <summary>
	/// Update refreshes this every frame in mode 1 until State.game_over is set, so it holds the
	/// finished time when Record_Best_Time reads it.
	/// </summary>
	private float m_time_since_start;

	// Scoreboard
	public Transform TRANS_P1_SBOARD;
	public Scoreboard S_P1_SBOARD;
	public Transform TRANS_P2_SBOARD;
	public Scoreboard S_P2_SBOARD;

	// Replay Buttons
	public Transform TRANS_B_GOTO_MAIN_MENU;
	public Transform TRANS_B_PLAY_AGAIN;
	
	public GameObject OBJ_COUNTDOWN;
	public Texture[]  A_COUNTDOWN_TEXTURES;

	public GameObject PREFAB_DUCK_ICON;

	// Array of tracked scores (best, 2nd, 3rd)
	private float[] a_scoreboard_scores      = new float[] {30.0f, 35.0f, 40.0f};
	/// <summary>
	/// Places 0 to 2 of the vs-computer table, loaded from keys high_vs_cpu0 to high_vs_cpu2
	/// (default 0); higher is better, unlike the solo times, where lower is better.
	/// </summary>
	private int[]   a_vs_cpu_scores          = new int[3];

	// Prevent over clicking the play again button
	private bool m_cant_play_again = false;
	
	public virtual void Awake()
	{
		// Awake runs before any Start, so other scripts can reach this instance through
		// State.game_script from their own Start.
		State.game_script = this;
	}

	public virtual void Start()
	{

	}

	/// <summary>
	/// Checks State.game_in_progress each time it wakes, so it stops within one wait after the
	/// round ends.
	/// </summary>
	public virtual IEnumerator Randomly_Play_Duck_Sounds()
	{
		while (true)
		{
			if (State.game_in_progress == false)
			{
				yield break;
			}
			else
			{			
				// The integer Random.Range excludes its upper bound, so this picks 0 or 1, each
				// about half the time.
				if (Random.Range(0, 2) == 0)
				{
					State.sound_script.play_ambient_sfx("duck_1");
				}
				else
				{
					State.sound_script.play_ambient_sfx("duck_2");
				}

				yield return new WaitForSeconds(Random.Range(0.5f, 3.0f));
			}
		}
	}

	/// <summary>
	/// Shows textures 2, 1 and 0 for one second each, about three seconds in all, then hides the
	/// object; A_COUNTDOWN_TEXTURES needs at least three entries.
	/// </summary>
	public virtual IEnumerator Countdown()
	{	
		OBJ_COUNTDOWN.active = true;
		// A render queue this high makes the countdown material draw after lower-queue materials,
		// so it appears on top.
		OBJ_COUNTDOWN.renderer.material.renderQueue = 12000;
		
		int i = 2;

		while (i >= 0)
		{			
			OBJ_COUNTDOWN.renderer.material.mainTexture = A_COUNTDOWN_TEXTURES[i];

			yield return new WaitForSeconds(1);

			i--;
		}

		OBJ_COUNTDOWN.active = false;
		
		yield break;
	}

	/// <summary>
	/// On the first call, when high_score0 is not yet stored, copies best_solo_time (default 30)
	/// into slot 0 and saves it as high_score0. Later calls read high_score0 directly.
	/// </summary>
	public virtual float Get_Best_Time_And_Adjust_For_Update()
	{
		// If the new high score thing hasn't been run on this device yet MOVE current high score to 0 slot!
		if (PlayerPrefs.HasKey("high_score0") == false)
		{
			a_scoreboard_scores[0] = GenTools.Get_Pref("best_solo_time", 30.0f);// 30.0s is default high score
			PlayerPrefs.SetFloat("high_score0", a_scoreboard_scores[0]);
		}
		else
		{
			a_scoreboard_scores[0] = GenTools.Get_Pref("high_score0", 30.0f);// 30.0s is default high score
		}

		return a_scoreboard_scores[0];
	}

	/// <summary>
	/// Only reads the stored best; the table itself is loaded in Record_Best_Score_Vs_CPU.
	/// </summary>
	public virtual int Get_Best_Vs_CPU_Score()
	{
		// load
		return GenTools.Get_Pref("high_vs_cpu0", 0);
	}

	public virtual void Record_Best_Time()
	{
		Debug.Log(GenTools.Get_Pref("high_score2", 30.0f));
		Debug.Log(a_scoreboard_scores[2]);

		bool has_broken_high_score = false;
		int index_of_high_score_to_break = 0;
		
		// Loads all three places and takes the first one whose stored time is strictly greater
		// than this run's time. For example, with 30, 35, 40 stored and a time of 33, the index is
		// 1. A time equal to a stored time does not take that place.
		for (int i = 0; i < a_scoreboard_scores.Length; i ++)
		{
			// load
			a_scoreboard_scores[i] = GenTools.Get_Pref("high_score" + i, 30.0f);// 30.0s is default high score

			// check
			if (!(m_time_since_start >= a_scoreboard_scores[i]) && !has_broken_high_score)
			{
				has_broken_high_score = true;
				
				index_of_high_score_to_break = i;
			}
		}
		
		// compare and save
		if (has_broken_high_score)
		{
			float temp_value = a_scoreboard_scores[index_of_high_score_to_break];

			float temp_value_1 = m_time_since_start;
			
			// Inserts the new time at the chosen index and moves each later entry down one place,
			// dropping the last: 30, 35, 40 with 33 becomes 30, 33, 35.
			for (int i = index_of_high_score_to_break; i < a_scoreboard_scores.Length; i ++)
			{
                temp_value = a_scoreboard_scores[i];
				a_scoreboard_scores[i] = temp_value_1;
				temp_value_1 = temp_value;
			}
			
			// All three places are written back, because the shift can change every slot from the
			// index onward.
			for (int i = 0; i < a_scoreboard_scores.Length; i ++)
			{
				PlayerPrefs.SetFloat("high_score" + i, a_scoreboard_scores[i]);
			}
		}

		// Moves the timer text to its position on the results screen; the vs-computer result uses
		// the same text at a different y.
		Vector3 timer_position = TEXT_SINGLE_PLAYER_TIMER.transform.localPosition;
		timer_position.x = -1.75f;
		timer_position.y = -0.041f;
		TEXT_SINGLE_PLAYER_TIMER.transform.localPosition = timer_position;

		TEXT_SINGLE_PLAYER_TIMER.text = "Your Time: " + GenTools.Truncate_Number_Two_Digits(m_time_since_start);
		
		// Post Game Timer
		TEXT_POST_GAME_BEST_TIME.text = "Best Time: " + GenTools.Truncate_Number_Two_Digits(a_scoreboard_scores[0]) + "\n" +
										"2nd Place: " + GenTools.Truncate_Number_Two_Digits(a_scoreboard_scores[1]) + "\n" + 
										"3rd Place: " + GenTools.Truncate_Number_Two_Digits(a_scoreboard_scores[2]);
	}

	public virtual void Record_Best_Score_Vs_CPU()
	{
		bool has_broken_high_score = false;
		int index_of_high_score_to_break = 0;
		
		// Takes the first place whose score is strictly below player one's score. For example,
		// stored 12, 8, 5 with a score of 8 gives index 2, and after the shift below the table is
		// 12, 8, 8.
		for (int i = 0; i < a_vs_cpu_scores.Length; i ++)
		{
			// load
			a_vs_cpu_scores[i] = GenTools.Get_Pref("high_vs_cpu" + i, 0);

			// check
			if (S_P1_SBOARD.m_my_score > a_vs_cpu_scores[i] && !has_broken_high_score)
			{
				has_broken_high_score = true;

				index_of_high_score_to_break = i;
			}
		}

		// compare and save
		if (has_broken_high_score)
		{
			int temp_value = a_vs_cpu_scores[index_of_high_score_to_break];
			
			int temp_value_1 = S_P1_SBOARD.m_my_score;
			
			for (int i = index_of_high_score_to_break; i < a_vs_cpu_scores.Length; i ++)
			{
				temp_value = a_vs_cpu_scores[i];
				a_vs_cpu_scores[i] = temp_value_1;
				temp_value_1 = temp_value;
			}

			for (int i = 0; i < a_vs_cpu_scores.Length; i ++)
			{
				PlayerPrefs.SetInt("high_vs_cpu" + i, a_vs_cpu_scores[i]);
			}
		}

		Vector3 timer_position = TEXT_SINGLE_PLAYER_TIMER.transform.localPosition;
		timer_position.x = -1.75f;
		timer_position.y = 0.6f;
		TEXT_SINGLE_PLAYER_TIMER.transform.localPosition = timer_position;

		// Post game score board
		TEXT_POST_GAME_BEST_TIME.text = "Best Score: " + (int)a_vs_cpu_scores[0] + "\n" +
										" 2nd Place: " + (int)a_vs_cpu_scores[1] + "\n" + 
										" 3rd Place: " + (int)a_vs_cpu_scores[2];
	}
		
	/// <summary>
	/// A game_mode other than 1, 2 or 3 skips setup, but duck sounds still start. The sounds start
	/// only after setup because the sound loop stops at once while game_in_progress is false.
	/// </summary>
	public virtual IEnumerator Start_Game()
	{
		if (State.game_mode == 1)
		{
			yield return StartCoroutine(Start_Solo_Game());
		}
		else if (State.game_mode == 2)
		{
			yield return StartCoroutine(Start_Vs_Comp_Game());
		}
		else if (State.game_mode == 3)
		{
			yield return StartCoroutine(Start_Vs_Player_Game());
		}

		StartCoroutine(Randomly_Play_Duck_Sounds());

		yield break;
	}

	// Start the solo game
	public virtual IEnumerator Start_Solo_Game()
	{
		State.monkey_script.Enter_Solo_Position();
		
		yield return StartCoroutine(Countdown());

		// The start time is taken when the countdown has ended, so the countdown is not play time.
		m_time_at_start = Time.time;

		State.game_in_progress = true;

		yield break;
	}

	// Start the game
	public virtual IEnumerator Start_Vs_Comp_Game()
	{
		// Moves player one's scoreboard to x = 0, into view.
		Vector3 p1_position = TRANS_P1_SBOARD.localPosition;
		p1_position.x = 0;
		TRANS_P1_SBOARD.localPosition = p1_position;

		yield return StartCoroutine(Countdown());

		// The computer loop runs until State.game_over, so it keeps pressing through the frame in
		// which game_in_progress becomes true.
		StartCoroutine(Control_Computer_Player());

		State.game_in_progress = true;

		yield break;
	}

	// Start the vs player game
	public virtual IEnumerator Start_Vs_Player_Game()
	{
		Vector3 p1_position = TRANS_P1_SBOARD.localPosition;
		p1_position.x = 0;
		TRANS_P1_SBOARD.localPosition = p1_position;

		Vector3 p2_position = TRANS_P2_SBOARD.localPosition;
		p2_position.x = 0;
		TRANS_P2_SBOARD.localPosition = p2_position;

		yield return StartCoroutine(Countdown());

		State.game_in_progress = true;

		yield break;
	}

	// Control the computer player
	public virtual IEnumerator Control_Computer_Player()
	{
		while(!State.game_over)
		{
			// Presses player two's button at a random x from 30 to 289 (the integer range excludes
			// 290), with y and z at zero, every 0.17 to 0.32 seconds.
			S_BUTTON_PLAYER_2.Pushed_Button(new Vector3(Random.Range(30, 290), 0, 0));			

			yield return new WaitForSeconds(Random.Range(0.17f, 0.32f));
		}

		yield break;
	}

	// Do all monitoring for input
	public virtual void Update()
	{
		// start game stuff
		if (!State.game_in_progress)
        {
			// Before the countdown ends and after the round ends, there is no timing and no input.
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
		for (int i = 0; i < touch_count; i ++)
		{
			// In mouse mode a default Touch is passed on, and the position and phase come from
			// InputTools.
			Touch t = new Touch();
			if (!InputTools.is_using_mouse)
            {
				t = Input.GetTouch(i);
            }

			Ray touch_ray = Camera.main.ScreenPointToRay(InputTools.Get_Position(t));  
			RaycastHit hit = new RaycastHit();

			// Only touches in their began phase count, so holding a finger presses once; the ray
			// reaches 100 units.
			if (InputTools.Phase_is_Began(t) && Physics.Raycast(touch_ray, out hit, 100))
			{
                GameObject touched_object = hit.collider.gameObject;
                Button_Down(touched_object, InputTools.Get_Position(t));
            }
		}
	}
	
	/// <summary>
	/// The flag is read only in Game_Over and never cleared in this class, so every later Game_Over
	/// also hides play again.
	/// </summary>
	public virtual void Cant_Play_Again()
	{
		m_cant_play_again = true;
	}

	/// <summary>
	/// Spreads the two buttons to x = -1.24 and x = 1.24, then sets a y for each mode. Mode 3 moves
	/// them only when State.full_version is 1, and otherwise keeps their current y.
	/// </summary>
	public virtual void Game_Over()
	{
		Vector3 menu_position = TRANS_B_GOTO_MAIN_MENU.localPosition;
		menu_position.x = -1.24f;
		TRANS_B_GOTO_MAIN_MENU.localPosition = menu_position;

		Vector3 again_position = TRANS_B_PLAY_AGAIN.localPosition;
		again_position.x = 1.24f;
		TRANS_B_PLAY_AGAIN.localPosition = again_position;

		if (State.game_mode == 1)
		{
			menu_position = TRANS_B_GOTO_MAIN_MENU.localPosition;
			menu_position.y = 0.8f;
			TRANS_B_GOTO_MAIN_MENU.localPosition = menu_position;

			again_position = TRANS_B_PLAY_AGAIN.localPosition;
			again_position.y = 0.8f;
			TRANS_B_PLAY_AGAIN.localPosition = again_position;
		}
		else if (State.game_mode == 2)
		{
			menu_position = TRANS_B_GOTO_MAIN_MENU.localPosition;
			menu_position.y = 0.676f;
			TRANS_B_GOTO_MAIN_MENU.localPosition = menu_position;

			again_position = TRANS_B_PLAY_AGAIN.localPosition;
			again_position.y = 0.676f;
			TRANS_B_PLAY_AGAIN.localPosition = again_position;
		}
		else if (State.game_mode == 3 && State.full_version == 1)
		{
			menu_position = TRANS_B_GOTO_MAIN_MENU.localPosition;
			menu_position.y = 0.500f;
			TRANS_B_GOTO_MAIN_MENU.localPosition = menu_position;

			again_position = TRANS_B_PLAY_AGAIN.localPosition;
			again_position.y = 0.500f;
			TRANS_B_PLAY_AGAIN.localPosition = again_position;
		}

		// With play again hidden, the menu button is moved to the centre.
		if (m_cant_play_again)
		{
			TRANS_B_PLAY_AGAIN.gameObject.active = false;

			menu_position = TRANS_B_GOTO_MAIN_MENU.localPosition;
			menu_position.x = 0;
			TRANS_B_GOTO_MAIN_MENU.localPosition = menu_position;
		}
	}

	public virtual void Check_For_Game_Over()
	{
		// The local variable is always true, so the check below asks whether
		// State.game_in_progress is still true.
		bool game_in_progress = true;

		if (State.balls_in_the_game <= 0)
		{
			// Woot!
			State.monkey_script.Dance();
			
			// Clearing game_in_progress below makes results record only once per round, even
			// though Dance runs on every call once no balls remain.
			if (State.game_in_progress == game_in_progress)
			{
				if (State.game_mode == 1)
				{
					Record_Best_Time();
				}
				else if (State.game_mode == 2)
				{
					S_P1_SBOARD.Show_Result(0);

					Record_Best_Score_Vs_CPU();
				}
				else if (State.game_mode == 3)
				{
					S_P1_SBOARD.Show_Result(0);
					S_P2_SBOARD.Show_Result(1);
				}

				State.game_in_progress = false;				
				State.game_over		   = true;

				State.sound_script.play_ambient_sfx("chimp");
			}
		}
    }
    
    // Find the proper object to update
    public virtual void Button_Down(GameObject touched_object, Vector3 touch_position)
	{
		// A touch on any other object is ignored.
		if (touched_object == BUTTON_PLAYER_1)
		{
			S_BUTTON_PLAYER_1.Pushed_Button(touch_position);
		}
		else if (touched_object == BUTTON_PLAYER_2)
		{
			S_BUTTON_PLAYER_2.Pushed_Button(touch_position);
		}
	}

	public virtual void Button_Up(GameObject touched_object)
	{
		Button_Cancel(touched_object);
	}

	public virtual void Button_Cancel(GameObject touched_object)
	{

	}
	
	public virtual void Main()
	{
		
	}
}

using UnityEngine;

/// <summary>
/// Head trigger for the two-player game: it eats balls or ducks only while munching, and otherwise
/// knocks balls back.
/// </summary>
[System.Serializable]
public class CrocHead : MonoBehaviour
{
	public Scoreboard S_MY_SCOREBOARD;

	public Scoreboard S_OPP_SCOREBOARD;

	public PlayerButton S_PLAYER_BUTTON;

	private float m_last_time_hit_duck;

	public CrocHead()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void OnTriggerEnter(Collider other_collider)
	{
		GameObject other = ((Component)other_collider).gameObject;
		Ball ball_script = ((Ball)other.GetComponent(typeof(Ball)));
		bool temp_bool = ball_script != null;
		if (temp_bool)
		{
			bool temp2_bool = this.S_PLAYER_BUTTON.m_munching;
			if (temp2_bool)
			{
				// m_destroyed guards against one ball being counted twice when Enter and Stay both
				// fire on the same frame.
				if (ball_script.m_destroyed)
				{
					return;
				}
				else
				{
					ball_script.m_destroyed = true;
					State.balls_in_the_game = checked(State.balls_in_the_game - 1);
					Object.Destroy(other);
					State.sound_script.play_character_sfx("chomp");
					if (State.game_mode == 2 || State.game_mode == 3)
					{
						// Only modes 2 and 3 score eaten balls; in every mode the ball count still
						// drops.
						this.S_MY_SCOREBOARD.Increase_Scores(1, 0);
						this.S_OPP_SCOREBOARD.Increase_Scores(0, 1);
					}
					State.game_script.Check_For_Game_Over();
				}
			}
			else
			{
				float temp3_float = Time.time;
				float temp_float = temp3_float - this.m_last_time_hit_duck;
				// A closed head bounces the ball back 1% faster, at most once every 0.2 s, so an
				// overlapping contact does not reverse it again straight away.
				if (temp_float > 0.200000f)
				{
					this.m_last_time_hit_duck = Time.time;
					((Component)ball_script).rigidbody.velocity = ((Component)ball_script).rigidbody.velocity * -1.010000f;
				}
				return;
			}
			return;
		}
		TR_Duck duck_script = ((TR_Duck)other.GetComponent(typeof(TR_Duck)));
		bool temp4_bool = duck_script != null;
		if (temp4_bool)
		{
			bool temp5_bool = !this.S_PLAYER_BUTTON.m_munching;
			if (temp5_bool)
			{
				return;
			}
			else
			{
				bool temp6_bool = duck_script.m_destroyed;
				if (temp6_bool)
				{
					return;
				}
				else
				{
					duck_script.m_destroyed = true;
					State.balls_in_the_game = checked(State.balls_in_the_game - 1);
					Object.Destroy(other);
					State.sound_script.play_character_sfx("chomp");
					State.TR_game_script.Add_Score(duck_script.m_duck_color);
					State.TR_game_script.Check_For_Game_Over();
					return;
				}
			}
		}
	}

	/// <summary>
	/// Lets a ball that was already touching the head when the munch began still be eaten. Ducks
	/// are handled only on Enter.
	/// </summary>
	public virtual void OnTriggerStay(Collider other_collider)
	{
		bool temp = !this.S_PLAYER_BUTTON.m_munching;
		if (temp)
		{
			return;
		}
		else
		{
			GameObject other = ((Component)other_collider).gameObject;
			Ball ball_script = ((Ball)other.GetComponent(typeof(Ball)));
			bool temp2_bool = ball_script != null;
			if (temp2_bool)
			{
				bool temp3_bool = ball_script.m_destroyed;
				if (temp3_bool)
				{
					return;
				}
				else
				{
					ball_script.m_destroyed = true;
					State.balls_in_the_game = checked(State.balls_in_the_game - 1);
					Object.Destroy(other);
					State.sound_script.play_character_sfx("chomp");
					if (State.game_mode == 2 || State.game_mode == 3)
					{
						this.S_MY_SCOREBOARD.Increase_Scores(1, 0);
						this.S_OPP_SCOREBOARD.Increase_Scores(0, 1);
					}
					State.game_script.Check_For_Game_Over();
					return;
				}
			}
			else
			{
				return;
			}
		}
	}

	public virtual void Update()
	{
	}
}

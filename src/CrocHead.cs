/*
 * Trigger on a crocodile head that eats or bounces objects entering it, depending on whether the
 * linked PlayerButton is mid-munch. While munching, a Ball or TR_Duck is flagged destroyed, taken
 * off the shared ball count, destroyed, followed by a chomp sound, a score update and a game-over
 * check. When not munching, a Ball is sent back. OnTriggerStay repeats the Ball eating, so a ball
 * already overlapping when munching starts is still eaten.
 */
using UnityEngine;

[System.Serializable]
public class CrocHead : MonoBehaviour
{
	public Scoreboard S_MY_SCOREBOARD;

	public Scoreboard S_OPP_SCOREBOARD;

	public PlayerButton S_PLAYER_BUTTON;

	/// <summary>
	/// Time of the last bounce; bounces must be over 0.2 seconds apart, so a ball touching the head
	/// for several frames is not flipped back and forth.
	/// </summary>
	private float m_last_time_hit_duck;

	public CrocHead()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void OnTriggerEnter(Collider other_collider)
	{
		GameObject other = other_collider.gameObject;
		Ball ball_script = (Ball)other.GetComponent(typeof(Ball));
		if (ball_script != null)
		{
			if (this.S_PLAYER_BUTTON.m_munching)
			{
				// Destroy only takes effect at the end of the frame, so this flag stops a second
				// trigger event from eating the same ball and lowering the count twice.
				if (ball_script.m_destroyed)
				{
					return;
				}
				else
				{
					ball_script.m_destroyed = true;
					State.balls_in_the_game--;
					Object.Destroy(other);
					State.sound_script.play_character_sfx("chomp");
					// Only modes 2 and 3 score: this board gains 1 in its first field and the
					// opponent's board gains 1 in its second.
					if (State.game_mode == 2 || State.game_mode == 3)
					{
						this.S_MY_SCOREBOARD.Increase_Scores(1, 0);
						this.S_OPP_SCOREBOARD.Increase_Scores(0, 1);
					}
					State.game_script.Check_For_Game_Over();
				}
			}
			else
			{
				if (Time.time - this.m_last_time_hit_duck > 0.2f)
				{
					this.m_last_time_hit_duck = Time.time;
					// Reverses the velocity and adds 1% speed, e.g. (2, 0, -3) becomes (-2.02, 0,
					// 3.03).
					ball_script.rigidbody.velocity = ball_script.rigidbody.velocity * -1.01f;
				}
				return;
			}
			return;
		}
		// Balls have returned above, so only objects without a Ball component reach here.
		TR_Duck duck_script = (TR_Duck)other.GetComponent(typeof(TR_Duck));
		if (duck_script != null)
		{
			if (!this.S_PLAYER_BUTTON.m_munching)
			{
				return;
			}
			else
			{
				if (duck_script.m_destroyed)
				{
					return;
				}
				else
				{
					duck_script.m_destroyed = true;
					State.balls_in_the_game--;
					Object.Destroy(other);
					State.sound_script.play_character_sfx("chomp");
					State.TR_game_script.Add_Score(duck_script.m_duck_color);
					State.TR_game_script.Check_For_Game_Over();
					return;
				}
			}
		}
	}

	public virtual void OnTriggerStay(Collider other_collider)
	{
		if (!this.S_PLAYER_BUTTON.m_munching)
		{
			return;
		}
		else
		{
			GameObject other = other_collider.gameObject;
			Ball ball_script = (Ball)other.GetComponent(typeof(Ball));
			if (ball_script != null)
			{
				if (ball_script.m_destroyed)
				{
					return;
				}
				else
				{
					ball_script.m_destroyed = true;
					State.balls_in_the_game--;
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

/*
 * Reacts to balls touching this head's trigger. While its button is not munching, balls bounce
 * back. While munching, balls are eaten, counted off State.balls_in_the_game and scored in game
 * modes 2 and 3, and then a game-over check runs. OnTriggerStay catches balls already inside when
 * munching begins.
 */
using UnityEngine;
using System;

[Serializable]
public class iPadCrocHead : MonoBehaviour {

	// ==============================================================================
	public iPadScoreboard		S_MY_SCOREBOARD;
	public iPadPlayerButton 	m_button_script;
	private float m_last_time_hit_duck = 0;

	// ========================================================================
	//  Main Collision
	// ========================================================================
	public void OnTriggerEnter (Collider other_collider) {

		GameObject other = other_collider.gameObject;
		Ball ball_script = (Ball)other.GetComponent(typeof(Ball));
		if(ball_script) {

			if(m_button_script.m_munching == false) {
				float current_time = Time.time;
				float delta_t = current_time - m_last_time_hit_duck;
				// One shared timestamp limits bounces to one per 0.2 seconds across all balls.
				if(delta_t > 0.2f) {
					m_last_time_hit_duck = current_time;
					// Reversing the velocity and scaling it by 1.01 sends the ball back slightly
					// faster.
					ball_script.rigidbody.velocity = other.rigidbody.velocity * -1.01f;
				}
			} else {
				// Destroy takes effect at frame end, so the m_destroyed flag stops a second
				// trigger callback in the same frame from counting the ball again.
				if(ball_script.m_destroyed == false) {
					
					ball_script.m_destroyed = true;
					State.balls_in_the_game --;
					Destroy(other);
					State.sound_script.play_character_sfx("chomp");

					if(State.game_mode == 2 || State.game_mode == 3) {
						S_MY_SCOREBOARD.Increase_Scores(1);
					}

					State.ipad_game_script.Check_For_Game_Over();
				}
			}
		}

	}

	// ========================================================================
	public void OnTriggerStay (Collider other_collider) {

		if(m_button_script.m_munching) {

			GameObject other = other_collider.gameObject;
			Ball ball_script = (Ball)other.GetComponent(typeof(Ball));
			if(ball_script) {
				if(ball_script.m_destroyed == false) {
					
					ball_script.m_destroyed = true;
					State.balls_in_the_game --;
					Destroy(other);
					State.sound_script.play_character_sfx("chomp");

					if(State.game_mode == 2 || State.game_mode == 3) {
						S_MY_SCOREBOARD.Increase_Scores(1);
					}

					State.ipad_game_script.Check_For_Game_Over();
				}
			}

		}
	}

	// ========================================================================
	public void Main () {}

// =========================================================================
}

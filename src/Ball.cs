/*
 * Drives one game ball on a flat plane. On start it hides itself, caches its components, counts
 * itself into State.balls_in_the_game and turns to a random heading. Each frame it shows itself
 * once the current game's countdown object is active, and it launches itself once
 * State.game_in_progress turns true. It also pins its height and vertical speed so it moves only
 * in the x-z plane. After launch, a coroutine keeps nudging it back toward the middle.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class Ball : MonoBehaviour {

	// ==============================================================================
	private	float	X_BOUNDRY 	= 3.433f;
	private	float 	Y_BOUNDRY 	= 5.311f;
	
	private Vector3 m_move_direction;
	private int SPEED = 20;
	private Rigidbody RIGIDBODY;
	private Transform TRANSFORM;
	private bool m_ran_once = false;
	private float m_starting_y_position;
	public bool m_destroyed = false;
	Renderer RENDERER;
	
    public void Start () {

		RENDERER 	= renderer;
		RENDERER.enabled = false;
		RIGIDBODY 	= rigidbody;
		TRANSFORM 	= transform;
		m_starting_y_position = TRANSFORM.position.y;
		State.balls_in_the_game ++;

		int _random_angle = UnityEngine.Random.Range(0, 360);
		Vector3 _euler =  TRANSFORM.eulerAngles;
		_euler.y = _random_angle;
		TRANSFORM.eulerAngles = _euler;

	}

	public void Start_Game () {
	
		// Range with int bounds excludes the top, so each axis is -10..10. If both come out 0,
		// Normalize leaves a zero vector and no push is applied.
		int _random_x = UnityEngine.Random.Range(-10, 11);
		int _random_z = UnityEngine.Random.Range(-10, 11);
		Vector3 _rand_number = new Vector3(_random_x, 0, _random_z);
		_rand_number.Normalize();
		RIGIDBODY.AddForce(_rand_number * 1.5f);
		m_starting_y_position = TRANSFORM.position.y;
		StartCoroutine(Force_To_Middle());

	}

	// ========================================================================
	public void Update () {

		if (!RENDERER.enabled) {
			if (State.this_game == "iPad" && State.ipad_game_script.OBJ_COUNTDOWN.active) {
				RENDERER.enabled = true;
			} else if (State.this_game == "iPhone" && State.game_script.OBJ_COUNTDOWN.active) {
				RENDERER.enabled = true;
			}
		}
	
		// m_ran_once makes the launch happen just once, even though game_in_progress stays true.
		if (State.game_in_progress && !m_ran_once) {
			m_ran_once = true;
			Start_Game();
		}

		Vector3 _velocity = RIGIDBODY.velocity;
		_velocity.y = 0;
		RIGIDBODY.velocity = _velocity;
		Vector3 _position = TRANSFORM.position;
		_position.y = m_starting_y_position;
		TRANSFORM.position = _position;

	}

	// ========================================================================
	public IEnumerator Force_To_Middle () {
		// Waits a random 0 to 1.5 seconds, then checks each axis separately every 0.25 seconds for
		// as long as the object lives.
		yield return new WaitForSeconds(UnityEngine.Random.Range(0, 1.5f));
		while (true) {
			float x_force_direction = 0;
			float z_force_direction = 0;
			// Pushes only beyond 1 unit out, and only when that axis's velocity is zero or already
			// inward. Example: at x = 2 with velocity.x = -0.3 a -0.05 push is added; with
			// velocity.x = 0.3 none is.
			if (TRANSFORM.position.x > 1 && RIGIDBODY.velocity.x <= 0) {
				x_force_direction = -0.05f;
			} else if (TRANSFORM.position.x < -1 && RIGIDBODY.velocity.x >= 0) {
				x_force_direction = 0.05f;
			}
			if (TRANSFORM.position.z > 1 && RIGIDBODY.velocity.z <= 0) {
				z_force_direction = -0.05f;
			} else if (TRANSFORM.position.z < -1 && RIGIDBODY.velocity.z >= 0) {
				z_force_direction = 0.05f;
			}
			RIGIDBODY.AddForce(x_force_direction, 0, z_force_direction);
			yield return new WaitForSeconds(0.25f);
		}
	}
	
	// =========================================================================
    public void Main () {}

// =========================================================================
}

/*
 * Drives one crocodile's lunge. Pushed_Button turns the player toward the touch and calls Munch.
 * Update then moves the neck forward, turns around for one frame, and pulls it back while setting
 * the jaw angle. m_munching stays true from the touch until the neck is back at BACKWARD_LIMIT,
 * and touches in that time are ignored. Start applies the texture for PLAYER_NUMBER from the
 * shared menu script, and Started_Solo_Mode extends reach and speed.
 */
using UnityEngine;

[System.Serializable]
public class iPadPlayerButton : MonoBehaviour
{
	public bool m_munching;

	/// <summary>
	/// Not set in the constructor, so it starts at 0 and only changes in Started_Solo_Mode.
	/// </summary>
	private float FORWARD_LIMIT;

	private float BACKWARD_LIMIT;

	public Transform NECK_TRANSFORM;

	public Transform TRANS_HEAD_PIVIT_AXIS;

	private float m_speed;

	/// <summary>
	/// 1 moves forward, 0 marks the one-frame turnaround, -1 moves back.
	/// </summary>
	private int m_munching_direction;

	private int MOUTH_OPEN_LIMIT;

	private int MOUTH_CLOSING_ANGLE;

	private int MOUTH_CLOSED_LIMIT;

	private float m_open_speed;

	public int PLAYER_NUMBER;

	public GameObject OBJ_BODY;

	public GameObject OBJ_NECK;

	public Transform TRANS_PLAYER;

	public Transform TRANS_BUTTON;

	public iPadPlayerButton()
	{
		this.BACKWARD_LIMIT = -2.1f;
		this.m_speed = 10;
		this.m_munching_direction = 1;
		this.MOUTH_OPEN_LIMIT = 315;
		this.MOUTH_CLOSING_ANGLE = 340;
		this.m_open_speed = 250;
		this.PLAYER_NUMBER = 1;
	}

	public virtual void Start()
	{
		this.TRANS_BUTTON = this.transform;
		this.Set_Textures(State.ipad_main_menu_script.A_TEXTURE_GATORS[this.PLAYER_NUMBER]);
	}

	public virtual void Started_Solo_Mode()
	{
		// Additive, so each call adds another 0.5 of reach and 2 of speed.
		this.FORWARD_LIMIT += 0.5f;
		this.m_speed += 2;
	}

	public virtual void Set_Textures(Texture texture_to_use)
	{
		this.TRANS_HEAD_PIVIT_AXIS.renderer.material.mainTexture = texture_to_use;
		this.OBJ_BODY.renderer.material.mainTexture = texture_to_use;
		this.OBJ_NECK.renderer.material.mainTexture = texture_to_use;
	}

	public virtual void Pushed_Button(Vector3 touch_position)
	{
		if (this.m_munching)
		{
			return;
		}
		if (this.PLAYER_NUMBER == 1)
		{
			if (State.game_mode == 1)
			{
				Vector3 local_angles = this.TRANS_PLAYER.eulerAngles;
				// Maps touch x linearly to yaw, clamped to 310..410; x = 400 gives 250 + 85.94 =
				// 335.94.
				local_angles.y = Mathf.Clamp(250 + (touch_position.x * 0.214843f), 310, 410);
				this.TRANS_PLAYER.eulerAngles = local_angles;
			}
			else
			{
				Vector3 local_angles = this.TRANS_PLAYER.eulerAngles;
				local_angles.y = Mathf.Clamp(270 + (touch_position.x * 0.17578125f), 325, 395);
				this.TRANS_PLAYER.eulerAngles = local_angles;
			}
		}
		else if (this.PLAYER_NUMBER == 2)
		{
			Vector3 local_angles = this.TRANS_PLAYER.eulerAngles;
			// Mirrors x from 1024, so x = 1024 gives 90, which is clamped up to 145.
			local_angles.y = Mathf.Clamp(90 + ((1024 - touch_position.x) * 0.17578125f), 145, 215);
			this.TRANS_PLAYER.eulerAngles = local_angles;
		}
		else if (this.PLAYER_NUMBER == 3)
		{
			Vector3 local_angles = this.TRANS_PLAYER.eulerAngles;
			// Players 3 and 4 aim by touch y, player 3 mirrored from 768.
			local_angles.y = Mathf.Clamp(0 + ((768 - touch_position.y) * 0.234375f), 55, 125);
			this.TRANS_PLAYER.eulerAngles = local_angles;
		}
		else if (this.PLAYER_NUMBER == 4)
		{
			Vector3 local_angles = this.TRANS_PLAYER.eulerAngles;
			local_angles.y = Mathf.Clamp(180 + (touch_position.y * 0.234375f), 235, 305);
			this.TRANS_PLAYER.eulerAngles = local_angles;
		}
		// A PLAYER_NUMBER outside 1 to 4 skips aiming but still munches.
		this.Munch();
	}

	public virtual void Munch()
	{
		this.m_munching = true;
		this.m_munching_direction = 1;
		Vector3 local_angles = this.TRANS_HEAD_PIVIT_AXIS.localEulerAngles;
		// The jaw starts each lunge at the closing angle and opens from there in Update.
		local_angles.x = this.MOUTH_CLOSING_ANGLE;
		this.TRANS_HEAD_PIVIT_AXIS.localEulerAngles = local_angles;
	}

	public virtual void Update()
	{
		if (this.m_munching)
		{
			float deltaTime = Time.deltaTime;
			// Distance this frame; speed 10 at 0.02 seconds gives 0.2.
			float delta = deltaTime * this.m_speed;
			if (this.m_munching_direction == 1)
			{
				// An overshooting step snaps to the limit and hands over to the turnaround case.
				if (this.NECK_TRANSFORM.localPosition.z + delta >= this.FORWARD_LIMIT)
				{
					Vector3 local_pos = this.NECK_TRANSFORM.localPosition;
					local_pos.z = this.FORWARD_LIMIT;
					this.NECK_TRANSFORM.localPosition = local_pos;
					this.m_munching_direction = 0;
					State.sound_script.play_collision_sfx("splash");
				}
				else
				{
					Vector3 local_pos = this.NECK_TRANSFORM.localPosition;
					local_pos.z += delta;
					this.NECK_TRANSFORM.localPosition = local_pos;
					// The jaw opens at m_open_speed degrees per second and holds at
					// MOUTH_OPEN_LIMIT: 340 minus 250 × 0.02 is 335, so five such frames reach
					// 315.
					float angle = this.TRANS_HEAD_PIVIT_AXIS.localEulerAngles.x - (deltaTime * this.m_open_speed);
					Vector3 local_angles = this.TRANS_HEAD_PIVIT_AXIS.localEulerAngles;
					if (angle <= this.MOUTH_OPEN_LIMIT && angle > 1)
					{
						local_angles.x = this.MOUTH_OPEN_LIMIT;
					}
					else
					{
						local_angles.x = angle;
					}
					this.TRANS_HEAD_PIVIT_AXIS.localEulerAngles = local_angles;
				}
			}
			else if (this.m_munching_direction == -1)
			{
				if (this.NECK_TRANSFORM.localPosition.z - delta <= this.BACKWARD_LIMIT)
				{
					Vector3 local_pos = this.NECK_TRANSFORM.localPosition;
					local_pos.z = this.BACKWARD_LIMIT;
					this.NECK_TRANSFORM.localPosition = local_pos;
					// Clearing the flag ends the lunge and lets Pushed_Button accept the next
					// touch.
					this.m_munching = false;
				}
				else
				{
					Vector3 local_pos = this.NECK_TRANSFORM.localPosition;
					local_pos.z -= delta;
					this.NECK_TRANSFORM.localPosition = local_pos;
					Vector3 local_angles = this.TRANS_HEAD_PIVIT_AXIS.localEulerAngles;
					// Nothing assigns MOUTH_CLOSED_LIMIT, so the jaw is set to 0 on the way back.
					local_angles.x = this.MOUTH_CLOSED_LIMIT;
					this.TRANS_HEAD_PIVIT_AXIS.localEulerAngles = local_angles;
				}
			}
			else if (this.m_munching_direction == 0)
			{
				this.m_munching_direction = -1;
				Vector3 local_angles = this.TRANS_HEAD_PIVIT_AXIS.localEulerAngles;
				local_angles.x = this.MOUTH_CLOSING_ANGLE;
				this.TRANS_HEAD_PIVIT_AXIS.localEulerAngles = local_angles;
			}
		}
	}
}

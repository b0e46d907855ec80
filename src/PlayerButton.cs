/*
 * Animates one player's lunging head. A tap on the button turns the player toward the touch and
 * starts a munch. Update then moves the neck forward along local z, turns at the front and pulls
 * it back to rest. Start gives the body, neck and head the same texture. While a munch runs, a tap
 * is ignored unless m_can_remunch is set, which happens once the retreat comes within 0.5 of
 * BACKWARD_LIMIT, and only one such tap is taken per lunge.
 */
using System;
using UnityEngine;

[System.Serializable]
public class PlayerButton : MonoBehaviour
{
	public bool m_munching;
	public bool m_can_remunch;
	private float FORWARD_LIMIT;
	private float BACKWARD_LIMIT = - 2.1f;
	public Transform NECK_TRANSFORM;
	public Transform TRANS_HEAD_PIVIT_AXIS;
	private float m_speed = 10;
	private int m_munching_direction = 1;
	private int MOUTH_OPEN_LIMIT = 315;
	private int MOUTH_CLOSING_ANGLE = 340;
	private int MOUTH_CLOSED_LIMIT;
	private float m_open_speed = 250;
	public int PLAYER_NUMBER = 1;
	public GameObject OBJ_BODY;
	public GameObject OBJ_NECK;
	public Texture TEXTURE_TO_USE;
	public Transform TRANS_PLAYER;
	public Transform TRANS_BUTTON;
	
	public virtual void Start()
	{
		TRANS_BUTTON = transform;
		TRANS_HEAD_PIVIT_AXIS.renderer.material.mainTexture = TEXTURE_TO_USE;
		OBJ_BODY.renderer.material.mainTexture = TEXTURE_TO_USE;
		OBJ_NECK.renderer.material.mainTexture = TEXTURE_TO_USE;
	}
	
	public virtual void Pushed_Button(Vector3 touch_position)
	{
		var re_munch = false;
		if (m_munching)
		{
			if (m_can_remunch)
			{
				m_can_remunch = false;
				re_munch = true;
			}
			else
			{
				return;
			}
		}
		if (PLAYER_NUMBER == 1)
		{
			// Player 1 maps screen x to yaw: x = 40 gives 320 + 10 = 330, the lower clamp; x = 200
			// gives 370; anything past x = 280 clamps to 390.
			var desired_looking_angle_1 = Mathf.Clamp(320 + touch_position.x * 0.25f, 330, 390);
			var local_angles_1 = TRANS_PLAYER.eulerAngles;
			local_angles_1.y = desired_looking_angle_1;
			TRANS_PLAYER.eulerAngles = local_angles_1;
		}
		else if (PLAYER_NUMBER == 2)
		{
			// Player 2 mirrors the mapping around x = 320: x = 320 gives 140, clamped up to 150,
			// and x = 0 gives 220, clamped down to 210.
			var desired_looking_angle_2 = Mathf.Clamp(140 + (320 - touch_position.x) * 0.25f, 150, 210);
			var local_angles_2 = TRANS_PLAYER.eulerAngles;
			local_angles_2.y = desired_looking_angle_2;
			TRANS_PLAYER.eulerAngles = local_angles_2;
		}
		else if (PLAYER_NUMBER == 5)
		{
			// Player 5 spans a 100-degree range: x = 0 gives 310 and x = 320 gives 410.
			var desired_looking_angle_5 = Mathf.Clamp(310 + touch_position.x * 0.3125f, 310, 410);
			var local_angles_5 = TRANS_PLAYER.eulerAngles;
			local_angles_5.y = desired_looking_angle_5;
			TRANS_PLAYER.eulerAngles = local_angles_5;
		}
		Munch(re_munch);
	}
	
	public virtual void Munch(bool is_remunch)
	{
		// Direction 1 is forward, 0 turns around at the front and -1 retracts; a re-munch restarts
		// forward from the current position. Each lunge closes the re-munch window until the neck
		// comes back.
		m_munching = true;
		m_can_remunch = false;
		m_munching_direction = 1;
		var local_angles = TRANS_HEAD_PIVIT_AXIS.localEulerAngles;
		local_angles.x = MOUTH_CLOSING_ANGLE;
		TRANS_HEAD_PIVIT_AXIS.localEulerAngles = local_angles;
	}
	
	public virtual void Update()
	{
		// Player 2's button sits at x = 0 only in game mode 3 and at x = 50 otherwise, and this is
		// applied every frame.
		if (PLAYER_NUMBER == 2)
		{
			if (State.game_mode == 3)
			{
				var local_pos = TRANS_BUTTON.position;
				local_pos.x = 0;
				TRANS_BUTTON.position = local_pos;
			}
			else
			{
				var local_pos = TRANS_BUTTON.position;
				local_pos.x = 50;
				TRANS_BUTTON.position = local_pos;
			}
		}
		if (m_munching)
		{
			var deltaTime = Time.deltaTime;
			var delta = deltaTime * m_speed;
			if (m_munching_direction == 1)
			{
				// When this frame's step would reach FORWARD_LIMIT, the neck snaps to it, the
				// splash plays, and direction 0 makes the next frame start the retreat.
				if (NECK_TRANSFORM.localPosition.z + delta >= FORWARD_LIMIT)
				{
					var local_pos = NECK_TRANSFORM.localPosition;
					local_pos.z = FORWARD_LIMIT;
					NECK_TRANSFORM.localPosition = local_pos;
					m_munching_direction = 0;
					State.sound_script.play_collision_sfx("splash");
				}
				else
				{
					var local_pos = NECK_TRANSFORM.localPosition;
					local_pos.z = NECK_TRANSFORM.localPosition.z + delta;
					NECK_TRANSFORM.localPosition = local_pos;
					var angle = TRANS_HEAD_PIVIT_AXIS.localEulerAngles.x - deltaTime * m_open_speed;
					// The mouth opens by lowering the pivot's x angle at m_open_speed per second
					// and stops at MOUTH_OPEN_LIMIT; angles at or below 1 are not clamped. From
					// 340 at 250 per second, about 0.1 s reaches 315.
					if (angle <= MOUTH_OPEN_LIMIT && angle > 1)
					{
						var local_angles = TRANS_HEAD_PIVIT_AXIS.localEulerAngles;
						local_angles.x = MOUTH_OPEN_LIMIT;
						TRANS_HEAD_PIVIT_AXIS.localEulerAngles = local_angles;
					}
					else
					{
						var local_angles = TRANS_HEAD_PIVIT_AXIS.localEulerAngles;
						local_angles.x = TRANS_HEAD_PIVIT_AXIS.localEulerAngles.x - deltaTime * m_open_speed;
						TRANS_HEAD_PIVIT_AXIS.localEulerAngles = local_angles;
					}
				}
			}
			else if (m_munching_direction == -1)
			{
				if (NECK_TRANSFORM.localPosition.z - delta <= BACKWARD_LIMIT + 0.5f)
				{
					m_can_remunch = true;
				}
				if (NECK_TRANSFORM.localPosition.z - delta <= BACKWARD_LIMIT)
				{
					var local_pos = NECK_TRANSFORM.localPosition;
					local_pos.z = BACKWARD_LIMIT;
					NECK_TRANSFORM.localPosition = local_pos;
					// Reaching BACKWARD_LIMIT ends the munch, so the next tap starts a fresh one.
					m_munching = false;
				}
				else
				{
					var local_pos = NECK_TRANSFORM.localPosition;
					local_pos.z = NECK_TRANSFORM.localPosition.z - delta;
					NECK_TRANSFORM.localPosition = local_pos;
					var local_angles = TRANS_HEAD_PIVIT_AXIS.localEulerAngles;
					local_angles.x = MOUTH_CLOSED_LIMIT;
					TRANS_HEAD_PIVIT_AXIS.localEulerAngles = local_angles;
				}
			}
			else if (m_munching_direction == 0)
			{
				// Direction 0 lasts a single frame: it sets the closing angle and hands over to
				// the retreat.
				m_munching_direction = -1;
				var local_angles = TRANS_HEAD_PIVIT_AXIS.localEulerAngles;
				local_angles.x = MOUTH_CLOSING_ANGLE;
				TRANS_HEAD_PIVIT_AXIS.localEulerAngles = local_angles;
			}
		}
	}
	
	public virtual void Main()
	{
	}
}

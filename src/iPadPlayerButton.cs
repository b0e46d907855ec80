using UnityEngine;

/// <summary>
/// Drives one player's creature: a tap aims the head toward the touch, then the neck lunges forward
/// and pulls back while the jaw opens and snaps shut.
/// </summary>
[System.Serializable]
public class iPadPlayerButton : MonoBehaviour
{
	public bool m_munching;

	/// <summary>
	/// Left at zero by the constructor, so the lunge stops at local z 0 unless solo mode adds to
	/// it.
	/// </summary>
	private float FORWARD_LIMIT;

	private float BACKWARD_LIMIT;

	public Transform NECK_TRANSFORM;

	public Transform TRANS_HEAD_PIVIT_AXIS;

	private float m_speed;

	private int m_muching_direction;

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
		// The neck retracts to z -2.1 and a new tap is ignored until it gets back there.
		this.BACKWARD_LIMIT = -2.1f;
		this.m_speed = 10;
		this.m_muching_direction = 1;
		// Jaw angles are local x in degrees; opening counts down from 340 toward 315, and
		// MOUTH_CLOSED_LIMIT stays 0.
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
		// Solo mode lunges half a unit further and faster; calling this twice stacks both changes.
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
		// Taps during a munch are dropped, so one lunge must finish before the head can be
		// re-aimed.
		if (this.m_munching)
		{
			return;
		}
		if (this.PLAYER_NUMBER == 1)
		{
			if (State.game_mode == 1)
			{
				// Maps touch x to a yaw angle; x = 300 gives 250 + 64.45 = 314.45, then clamped to
				// 310..410.
				float temp_float = Mathf.Clamp(250 + (touch_position.x * 0.214843f), 310, 410);
				Vector3 temp_vec = this.TRANS_PLAYER.eulerAngles;
				temp_vec.y = temp_float;
				this.TRANS_PLAYER.eulerAngles = temp_vec;
			}
			else
			{
				float temp_float = Mathf.Clamp(270 + (touch_position.x * 0.17578125f), 325, 395);
				Vector3 temp_vec = this.TRANS_PLAYER.eulerAngles;
				temp_vec.y = temp_float;
				this.TRANS_PLAYER.eulerAngles = temp_vec;
			}
		}
		else if (this.PLAYER_NUMBER == 2)
		{
			// Player 2 sits opposite, so x is mirrored from 1024; x = 512 gives 90 + 90 = 180.
			float temp_float = Mathf.Clamp(90 + ((1024 - touch_position.x) * 0.17578125f), 145, 215);
			Vector3 temp_vec = this.TRANS_PLAYER.eulerAngles;
			temp_vec.y = temp_float;
			this.TRANS_PLAYER.eulerAngles = temp_vec;
		}
		else if (this.PLAYER_NUMBER == 3)
		{
			// Players 3 and 4 sit on the sides and aim with touch y; for player 3, y = 384 gives
			// 90.
			float temp_float = Mathf.Clamp(0 + ((768 - touch_position.y) * 0.234375f), 55, 125);
			Vector3 temp_vec = this.TRANS_PLAYER.eulerAngles;
			temp_vec.y = temp_float;
			this.TRANS_PLAYER.eulerAngles = temp_vec;
		}
		else if (this.PLAYER_NUMBER == 4)
		{
			float temp_float = Mathf.Clamp(180 + (touch_position.y * 0.234375f), 235, 305);
			Vector3 temp_vec = this.TRANS_PLAYER.eulerAngles;
			temp_vec.y = temp_float;
			this.TRANS_PLAYER.eulerAngles = temp_vec;
		}
		this.Munch();
	}

	/// <summary>
	/// Starting a munch puts the jaw at the closing angle first; Update then opens it while moving
	/// forward.
	/// </summary>
	public virtual void Munch()
	{
		this.m_munching = true;
		this.m_muching_direction = 1;
		int temp_int = this.MOUTH_CLOSING_ANGLE;
		Vector3 temp_vec = this.TRANS_HEAD_PIVIT_AXIS.localEulerAngles;
		temp_vec.x = temp_int;
		this.TRANS_HEAD_PIVIT_AXIS.localEulerAngles = temp_vec;
	}

	public virtual void Update()
	{
		if (this.m_munching)
		{
			float temp2_float = Time.deltaTime;
			float temp_float = temp2_float * this.m_speed;
			if (this.m_muching_direction == 1)
			{
				// Reaching the forward limit snaps z onto it exactly, so the lunge never
				// overshoots, then hands over to the turnaround state 0.
				if (this.NECK_TRANSFORM.localPosition.z + temp_float >= this.FORWARD_LIMIT)
				{
					float temp3_float = this.FORWARD_LIMIT;
					Vector3 temp_vec = this.NECK_TRANSFORM.localPosition;
					temp_vec.z = temp3_float;
					this.NECK_TRANSFORM.localPosition = temp_vec;
					this.m_muching_direction = 0;
					State.sound_script.play_collision_sfx("splash");
				}
				else
				{
					float temp4_float = this.NECK_TRANSFORM.localPosition.z + temp_float;
					Vector3 temp_vec = this.NECK_TRANSFORM.localPosition;
					temp_vec.z = temp4_float;
					this.NECK_TRANSFORM.localPosition = temp_vec;
					float temp_float2 = this.TRANS_HEAD_PIVIT_AXIS.localEulerAngles.x - (temp2_float * this.m_open_speed);
					Vector3 temp_vec2 = this.TRANS_HEAD_PIVIT_AXIS.localEulerAngles;
					// Unity returns angles in 0..360, so the jaw stops at 315 instead of carrying
					// on past it. The > 1 test lets a value that wrapped near 0 pass through
					// unclamped.
					if (temp_float2 <= this.MOUTH_OPEN_LIMIT && temp_float2 > 1)
					{
						temp_vec2.x = this.MOUTH_OPEN_LIMIT;
					}
					else
					{
						temp_vec2.x = temp_float2;
					}
					this.TRANS_HEAD_PIVIT_AXIS.localEulerAngles = temp_vec2;
				}
			}
			else if (this.m_muching_direction == -1)
			{
				// Reaching the back limit is the only place the munch ends and taps are taken
				// again.
				if (this.NECK_TRANSFORM.localPosition.z - temp_float <= this.BACKWARD_LIMIT)
				{
					float temp6_float = this.BACKWARD_LIMIT;
					Vector3 temp_vec = this.NECK_TRANSFORM.localPosition;
					temp_vec.z = temp6_float;
					this.NECK_TRANSFORM.localPosition = temp_vec;
					this.m_munching = false;
				}
				else
				{
					float temp7_float = this.NECK_TRANSFORM.localPosition.z - temp_float;
					Vector3 temp_vec = this.NECK_TRANSFORM.localPosition;
					temp_vec.z = temp7_float;
					this.NECK_TRANSFORM.localPosition = temp_vec;
					int temp8_int = this.MOUTH_CLOSED_LIMIT;
					Vector3 temp_vec2 = this.TRANS_HEAD_PIVIT_AXIS.localEulerAngles;
					temp_vec2.x = temp8_int;
					this.TRANS_HEAD_PIVIT_AXIS.localEulerAngles = temp_vec2;
				}
			}
			else if (this.m_muching_direction == 0)
			{
				// State 0 lasts a single frame: it shuts the jaw to the closing angle before the
				// retreat.
				this.m_muching_direction = -1;
				int temp9_int = this.MOUTH_CLOSING_ANGLE;
				Vector3 temp_vec2 = this.TRANS_HEAD_PIVIT_AXIS.localEulerAngles;
				temp_vec2.x = temp9_int;
				this.TRANS_HEAD_PIVIT_AXIS.localEulerAngles = temp_vec2;
			}
		}
	}
}

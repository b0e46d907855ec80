/*
 * Drives the bowling ball: it is held at its owner's hand transform, then launched by a swipe and
 * steered until it passes a set point down the lane. Assign_Ball_To_Character must run after
 * Start, which caches the rigidbody, and before any held frame or Move_Ball_In_Hand_Loc, because
 * it fetches the hand transform. While held, the ball is snapped to that hand in both FixedUpdate
 * and LateUpdate; while rolling, Update overwrites its sideways and forward speed from the swipe.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class TB_Ball : MonoBehaviour
{
	private Rigidbody RIGIDBODY;
	private Transform TRANSFORM;
	private float LEFT_GUTTER_X_POS;
	private float RIGHT_GUTTER_X_POS;
	private float STOP_PUSHING_BALL_LOC;
	private bool m_rolling;
	private bool m_staying_in_hand;
	private Transform TRANS_BALL_IN_HAND_LOC;
	private TB_Character Owner_Character_Script;
	private float MIN_BALL_SPEED;
	private float MAX_BALL_SPEED;
	private Vector3 m_ball_velocity;
	private Vector3 original_ball_in_hand_loc_position;
	
	public TB_Ball()
	{
		LEFT_GUTTER_X_POS = -5;
		RIGHT_GUTTER_X_POS = 5;
		STOP_PUSHING_BALL_LOC = 15;
		MIN_BALL_SPEED = 22;
		MAX_BALL_SPEED = 38;
	}

	public virtual void Awake()
	{
	}

	public virtual void Start()
	{
		TRANSFORM = transform;
		RIGIDBODY = rigidbody;
	}

	public virtual bool Ball_Is_Taken()
	{
		// True once Assign_Ball_To_Character has set a hand location.
		return TRANS_BALL_IN_HAND_LOC != null;
	}

	public virtual void Return_Ball_To_Character()
	{
		// Turning gravity off and zeroing velocity stops physics from pulling the ball away
		// between position snaps.
		m_staying_in_hand = true;
		RIGIDBODY.useGravity = false;
		m_rolling = false;
		RIGIDBODY.velocity = new Vector3(0, 0, 0);
	}

	public virtual void Assign_Ball_To_Character(GameObject to_character)
	{
		Owner_Character_Script = ((TB_Character) to_character.GetComponent(typeof(TB_Character)));
		Set_Ball_In_Hand_Loc();
		Return_Ball_To_Character();
	}

	public virtual void Set_Ball_In_Hand_Loc()
	{
		TRANS_BALL_IN_HAND_LOC = Owner_Character_Script.TRANS_BALL_IN_HAND_LOC;
		// The hand's starting local position is saved so Move_Ball_In_Hand_Loc can restore it at
		// any time.
		original_ball_in_hand_loc_position = TRANS_BALL_IN_HAND_LOC.localPosition;
	}

	// Centered puts the hand location on the character's centre line; otherwise it goes back to
	// where the character holds it.
	public virtual void Move_Ball_In_Hand_Loc(bool centered)
	{
		Vector3 hand_position = original_ball_in_hand_loc_position;
		if ( centered )
		{
			hand_position.x = 0;
		}
		TRANS_BALL_IN_HAND_LOC.localPosition = hand_position;
	}

	public virtual void FixedUpdate()
	{
		if ( m_staying_in_hand )
		{
			Keep_Ball_In_Position();
		}
	}

	public virtual void Keep_Ball_In_Position()
	{
		TRANSFORM.position = TRANS_BALL_IN_HAND_LOC.position;
		TRANSFORM.rotation = TRANS_BALL_IN_HAND_LOC.rotation;
	}

	public virtual void LateUpdate()
	{
		// Snapping again after animation keeps the ball on a hand that moved this frame.
		if ( m_staying_in_hand )
		{
			Keep_Ball_In_Position();
		}
	}
	
	public virtual void Update()
	{
		Rolling_Ball();
	}

	public virtual void Rolling_Ball()
	{
		if ( m_rolling )
		{
			// Past z 15 the push ends, but it is still applied once more this frame; after that,
			// physics alone moves the ball.
			if ( TRANSFORM.position.z >= STOP_PUSHING_BALL_LOC )
			{
				m_rolling = false;
			}
			Vector3 velocity = RIGIDBODY.velocity;
			// The stored y component holds the lane (z) speed, so x and z are overwritten while
			// the physics vertical speed is kept.
			velocity.x = m_ball_velocity.x;
			RIGIDBODY.velocity = velocity;
			velocity = RIGIDBODY.velocity;
			velocity.z = m_ball_velocity.y;
			RIGIDBODY.velocity = velocity;
		}
	}

	public virtual void Start_Rolling_Ball(Vector2 swipe_delta, float swipe_time_delta)
	{
		TBState.sound_script.StartCoroutine_Auto(TBState.sound_script.Splash_Loop_Winddown(10));
		RIGIDBODY.useGravity = true;
		m_staying_in_hand = false;
		m_rolling = true;
		TBState.tb_game_script.Camera_Behavior_While_Bowling();
		// A zero or negative swipe time falls back to 0.1 s, keeping the division below finite.
		if ( !(swipe_time_delta > 0) )
		{
			swipe_time_delta = 0.1f;
		}
		swipe_delta.y = Mathf.Clamp(swipe_delta.y, 120, 320);
		// For example, a swipe of (40, 200) over 0.2 s gives (10, 50), halved to (5, 25); 25 is
		// within 22..38 and 5 is within the sideways limit.
		m_ball_velocity = (swipe_delta * 0.05f / swipe_time_delta);
		m_ball_velocity = (m_ball_velocity * 0.5f);
		m_ball_velocity.y = Mathf.Clamp(m_ball_velocity.y, MIN_BALL_SPEED, MAX_BALL_SPEED);
		// Sideways speed is held within -5..5 either way.
		m_ball_velocity.x = Mathf.Clamp(m_ball_velocity.x, -5, 5);
    }
} // @class

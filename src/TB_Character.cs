/*
 * Animates a bowler and, through the Bowl coroutine, hands the swipe to its ball partway through
 * the throw. Bowl sets a walking flag that Update uses to move the character along z at 8 units
 * per second until the clip ends, then returns to idle. The taken flag only records that this
 * character has been claimed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TB_Character : MonoBehaviour
{
    public TB_Ball S_BALL;
	public Transform TRANS_BALL_IN_HAND_LOC;
	private Transform TRANSFORM;
	private Animation animationTarget;
	private float WALK_SPEED;
	private bool m_walking_foward;
	private bool m_character_is_taken;
	
	public TB_Character()
	{
		WALK_SPEED = 8;
	}

	public virtual void Awake()
	{
		TRANSFORM = transform;
		animationTarget = animation;
	}

	public virtual void Start()
	{
		animationTarget.wrapMode = WrapMode.Loop;
		// Clips named idle, cheer1 and set_position must exist on the Animation component for
		// these lookups to work.
		animationTarget["idle"].wrapMode = WrapMode.Loop;
		animationTarget["cheer1"].wrapMode = WrapMode.Loop;
		animationTarget["set_position"].wrapMode = WrapMode.Once;
	}

	public virtual void Cheer()
	{
		animation.CrossFade("cheer1");
	}

	public virtual void Idle()
	{
		animation.CrossFade("idle");
	}

	public virtual void Set_Position()
	{
		animation.CrossFade("set_position");
	}

	public virtual IEnumerator Bowl(Vector2 swipe_delta, float swipe_time_delta)
	{
		m_walking_foward = true;
        animation.CrossFade("bowl");
        // The ball is released after 80% of the bowl clip and the walk stops after the remaining
        // 20%; a 2-second clip releases at 1.6 s.
        yield return new WaitForSeconds(animation["bowl"].length*0.8f);
        
        S_BALL.Start_Rolling_Ball(swipe_delta, swipe_time_delta);
        yield return new WaitForSeconds(animation["bowl"].length*0.2f);
        
		m_walking_foward = false;
		animation.CrossFade("idle");
	}

	public virtual void Set_Character_As_Taken()
	{
		m_character_is_taken = true;
	}

	public virtual bool Character_Is_Taken()
	{
		return m_character_is_taken;
	}

	public virtual void Update()
	{
		if ( m_walking_foward )
		{
			float f3 = TRANSFORM.position.z + WALK_SPEED * Time.deltaTime;
			Vector3 unityVector3 = TRANSFORM.position;
			unityVector3.z = f3;
			TRANSFORM.position = unityVector3;
		}
	}
} // @class

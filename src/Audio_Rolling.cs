/*
 * Plays a rolling sound while a ball keeps touching this surface, with volume and pitch following
 * the ball's vertical speed, and fires a separate floor-hit effect. Each ball collision starts or
 * refreshes the sound. Exits more than 0.25 seconds after contact stop it, and Update cuts it off
 * 1.5 seconds after the last contact began.
 */
using UnityEngine;

[System.Serializable]
public class Audio_Rolling : MonoBehaviour
{
	private float m_collision_start_time;
	public AudioSource AUDIOSOURCE;
	private float m_previous_audio_volume;
	
	public Audio_Rolling() {}
	
	public virtual void Start()
	{
		m_previous_audio_volume = AUDIOSOURCE.volume;
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		TB_Ball ball_script = ((TB_Ball) collision.gameObject.GetComponent(typeof(TB_Ball)));
		if ( ball_script )
		{
			// Volume is averaged with the previous level, so a previous 0.6 and a vertical speed
			// clamped to 1 give 0.8; once the start volume is within 0.1..1, it stays there.
			m_previous_audio_volume = ( m_previous_audio_volume + Mathf.Clamp(ball_script.rigidbody.velocity.y, 0.1f, 1f) ) / 2;
			
			AUDIOSOURCE.volume = m_previous_audio_volume;
			// Pitch is 0.9 + 0.4 × volume, so a volume of 0.8 would give 1.22, but the clamp caps
			// it at 1.
			AUDIOSOURCE.pitch = Mathf.Clamp(( 0.9f + ( m_previous_audio_volume * 0.4f )), 0.9f, 1);
			
			if ( AUDIOSOURCE.isPlaying == false )
			{
				AUDIOSOURCE.Play();
			}
			
			// The floor-hit effect needs the previous contact to have begun more than 0.25 seconds
			// ago, so quick repeated bounces share one hit.
			if ( Time.time - m_collision_start_time > 0.25f )
			{
				TBState.sound_script.play_collision_sfx("b_hit_floor");
			}
			
			m_collision_start_time = Time.time;
		}
	}

	public virtual void OnCollisionExit(Collision collision)
	{
		bool _true = true;
		if ( TBState.ball_hit_water == _true )
		{
			return;
		}
				
		// Exits within 0.25 seconds of the last contact, or while the water flag is set, leave the
		// sound playing for Update to handle.
		if (Time.time - m_collision_start_time < 0.25f)
		{
			return;
		}
		
		TB_Ball ball_script = ((TB_Ball) collision.gameObject.GetComponent(typeof(TB_Ball)));
		if ( ball_script )
		{
			AUDIOSOURCE.Stop();
		}
	}

	public virtual void Update()
	{
		if ( AUDIOSOURCE.isPlaying && ( Time.time - m_collision_start_time > 1.5f ) )
		{
			AUDIOSOURCE.Stop();
		}
	}
}

/*
 * Plays pin collision sounds graded by impact speed and spawns a strike effect on hard ball hits.
 * A shared static counter limits sounds across all pins. Each handled pin or ball hit adds one,
 * every instance's Update takes two away per frame, and new hits are ignored at 20 or more.
 * Pin_Impact_FX spawns nothing while TBState.ball_hit_pin is set or within five seconds of the
 * last effect.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class TB_Audio_Pin : MonoBehaviour
{
	private float WEAK_PIN_IMPACT_VELO;
	private float MED_PIN_IMPACT_VELO;
	private float STRONG_PIN_IMPACT_VELO;
	private float WEAK_BALL_IMPACT_VELO;
	private float MED_BALL_IMPACT_VELO;
	private float STRONG_BALL_IMPACT_VELO;
	public bool m_hit_floor;
	public static int sound_count;
	private int MAX_SOUNDS;
	public static float time_of_impact;
	
	public TB_Audio_Pin()
	{
		WEAK_PIN_IMPACT_VELO = 3;
		MED_PIN_IMPACT_VELO = 4.5f;
		STRONG_PIN_IMPACT_VELO = 6;
		WEAK_BALL_IMPACT_VELO = 5;
		MED_BALL_IMPACT_VELO = 10;
		STRONG_BALL_IMPACT_VELO = 20;
		MAX_SOUNDS = 20;
	}
	
	static TB_Audio_Pin()
	{
		sound_count = 0;
		time_of_impact = 0;
	}
	
	public virtual void OnCollisionEnter(Collision collision)
	{
		if ( sound_count >= MAX_SOUNDS)
		{
			return;
		}
		
		UnityEngine.GameObject c = collision.gameObject;
		
		// Pin-on-pin contacts are recognised only by the other object's exact name.
		if (c.name == "Tiki_Pin2")
		{
			float f = collision.relativeVelocity.magnitude;
			
			// Pin-on-pin hits compare against the pin thresholds 6, 4.5 and 3. Hits of 3 or less
			// play nothing but still count toward the cap.
			if ( f > STRONG_PIN_IMPACT_VELO )
			{
				TBState.sound_script.play_collision_sfx("pp_collision_1");
			}
			else if ( f > MED_PIN_IMPACT_VELO )
			{
				TBState.sound_script.play_collision_sfx("pp_collision_2");
			}
			else if ( f > WEAK_PIN_IMPACT_VELO )
			{
				TBState.sound_script.play_collision_sfx("pp_collision_3");
			}
			
			sound_count++;
		}
		else
		{
			TB_Ball b = ((TB_Ball) collision.gameObject.GetComponent(typeof(TB_Ball)));
			
			if ( b )
			{
				float f = collision.relativeVelocity.magnitude;
			
				// Ball hits use the same pin thresholds, and those above 4.5 also try the effect;
				// a speed of 5 plays bp_collision_2 and calls Pin_Impact_FX.
				if ( f > STRONG_PIN_IMPACT_VELO )
				{
					TBState.sound_script.play_collision_sfx("bp_collision_1");
					Pin_Impact_FX(collision.contacts[0].point);
				}
				else if ( f > MED_PIN_IMPACT_VELO )
				{
					TBState.sound_script.play_collision_sfx("bp_collision_2");
					Pin_Impact_FX(collision.contacts[0].point);
				}
				else if ( f > WEAK_PIN_IMPACT_VELO )
				{
					TBState.sound_script.play_collision_sfx("bp_collision_3");
				}
				
				// Counts every ball hit, including ones too slow to play a sound.
				sound_count++;
			}
		}
	}

	public virtual void Update()
	{
		// Every active instance runs this, so the counter drains faster when more pins exist.
		sound_count = sound_count - 2;
		if ( sound_count < 0 )
		{
			sound_count = 0;
		}
	}

	public virtual void Pin_Impact_FX(UnityEngine.Vector3 contact_point)
	{
		// time_of_impact starts at 0, so effects are also held back during the first five seconds
		// of play.
		if ( (Time.time - time_of_impact < 5) || TBState.ball_hit_pin )
		{
			return;
		}
		
		TBState.ball_hit_pin = true;
		
		time_of_impact = Time.time;
		
		// The prefab comes from the game script and takes this pin's rotation.
		UnityEngine.Object.Instantiate(TBState.tb_game_script.PREFAB_STRIKE_FX, contact_point, transform.rotation);
	}
} // @class

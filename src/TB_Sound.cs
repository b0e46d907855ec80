/*
 * Plays named sound effects through the object's own AudioSource and drives a separate looping
 * splash source. Awake caches the source and registers in TBState.sound_script. The two play
 * methods map fixed strings to clips and do nothing for any other name. The splash methods are
 * coroutines and must be run with StartCoroutine.
 */
using UnityEngine;
using System;
using System.Collections;
using Object = System.Object;

[Serializable]
public class TB_Sound : MonoBehaviour
{
	private AudioSource SFX_AUDIO_SOURCE;

	public AudioSource SPLASH_AUDIO_SOURCE;

	public AudioClip BALL_SPLASH;

	public AudioClip BALL_PIN_COLLISION_1;

	public AudioClip BALL_PIN_COLLISION_2;

	public AudioClip BALL_PIN_COLLISION_3;
	
	public AudioClip PIN_PIN_COLLISION_1;
	
	public AudioClip PIN_PIN_COLLISION_2;
	
	public AudioClip PIN_PIN_COLLISION_3;

	public AudioClip FLAME_START;

	public AudioClip BALL_HIT_FLOOR;

	public AudioClip BALL_HIT_WATER;

	public AudioClip STRIKE;

	public AudioClip GUTTERBALL;

	public virtual void Awake()
	{
		SFX_AUDIO_SOURCE = base.audio;
		TBState.sound_script = this;
	}

	public virtual void play_collision_sfx(string name_string)
	{
		if (name_string == "ball_splash")
		{
			SFX_AUDIO_SOURCE.PlayOneShot(BALL_SPLASH);
			return;
		}
		if (name_string == "bp_collision_1")
		{
			SFX_AUDIO_SOURCE.PlayOneShot(BALL_PIN_COLLISION_1);
			return;
		}
		if (name_string == "bp_collision_2")
		{
			SFX_AUDIO_SOURCE.PlayOneShot(BALL_PIN_COLLISION_2);
			return;
		}
		if (name_string == "bp_collision_3")
		{
			SFX_AUDIO_SOURCE.PlayOneShot(BALL_PIN_COLLISION_3);
			return;
		}
		if (name_string == "pp_collision_1")
		{
			SFX_AUDIO_SOURCE.PlayOneShot(PIN_PIN_COLLISION_1);
			return;
		}
		if (name_string == "pp_collision_2")
		{
			SFX_AUDIO_SOURCE.PlayOneShot(PIN_PIN_COLLISION_2);
			return;
		}
		if (name_string == "pp_collision_3")
		{
			SFX_AUDIO_SOURCE.PlayOneShot(PIN_PIN_COLLISION_3);
			return;
		}
		if (name_string == "b_hit_floor")
		{
			SFX_AUDIO_SOURCE.PlayOneShot(BALL_HIT_FLOOR);
			return;
		}
		if (name_string == "b_hit_water")
		{
			SFX_AUDIO_SOURCE.PlayOneShot(BALL_HIT_WATER);
			return;
		}
	}

	public virtual void play_ambient_sfx(string name_string)
	{
		if (name_string == "start_flame")
		{
			SFX_AUDIO_SOURCE.PlayOneShot(FLAME_START);
			return;
		}
		if (name_string == "strike")
		{
			SFX_AUDIO_SOURCE.PlayOneShot(STRIKE);
			return;
		}
		if (name_string == "spare")
		{
			// "spare" plays the STRIKE clip too.
			SFX_AUDIO_SOURCE.PlayOneShot(STRIKE);
			return;
		}
		if (name_string == "gutterball")
		{
			SFX_AUDIO_SOURCE.PlayOneShot(GUTTERBALL);
			return;
		}
	}

	public virtual IEnumerator Splash_Loop_Start(float delay)
	{
		yield return new WaitForSeconds(delay);
		// Volume is set back to 1 because a previous wind-down leaves it lowered.
		SPLASH_AUDIO_SOURCE.volume = 1f;
		SPLASH_AUDIO_SOURCE.Play();
	}

	public virtual IEnumerator Splash_Loop_Winddown(float delay)
	{
		// delay counts 0.1-second ticks, not seconds. Each tick scales the volume by 0.9, so delay
		// 10 takes about a second and ends near 0.35 before Stop. A delay of 0 or less stops at
		// once.
		while (delay > 0)
		{
			yield return new WaitForSeconds(0.1f);
			delay -= 1;
			SPLASH_AUDIO_SOURCE.volume = SPLASH_AUDIO_SOURCE.volume * 0.9f;
		}
		SPLASH_AUDIO_SOURCE.Stop();
	}
}

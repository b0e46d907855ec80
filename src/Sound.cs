/*
 * Central sound player. Awake registers this instance as State.sound_script so other scripts, such
 * as iPadCrocHead, can request effects by name. Each play method first reads the sound_on
 * preference, which defaults to 1 when unset, and plays nothing when it is 0. A name that matches
 * none of a method's strings plays nothing.
 */
using UnityEngine;
using System;

[Serializable]
public class Sound : MonoBehaviour {

	// ==============================================================================
	public	AudioSource	SFX_AUDIO_SOURCE;
	public	AudioSource	MUSIC_AUDIO_SOURCE;

 	public	AudioClip	CHIMP;
 	public	AudioClip	CHOMP;
 	public	AudioClip	DUCK_1;
 	public	AudioClip	DUCK_2;
 	public	AudioClip	MENU_JUNGLE;
 	public	AudioClip	QUACK_SELECT;
 	public	AudioClip	SPLASH;
 	public	AudioClip	CHING;
 	public	AudioClip	TR_DUCK_0;
 	public	AudioClip	TR_DUCK_1;
 	public	AudioClip	TR_DUCK_2;
 	public	AudioClip	TR_DUCK_3;

	private int count = 0;

    /// <summary>
    /// Awake runs before any Start, so the reference is set before callers look for it.
    /// </summary>
    public void Awake () {State.sound_script = this;}
	
	public void play_menu_sfx (string name_string) {
		if (GenTools.Get_Pref("sound_on", 1) == 0) {return;}
			if (name_string == "button_select") {
				// PlayOneShot lets overlapping effects share the single SFX_AUDIO_SOURCE without
				// cutting each other off.
				SFX_AUDIO_SOURCE.PlayOneShot(QUACK_SELECT);
			} else if (name_string == "ching") {
				SFX_AUDIO_SOURCE.PlayOneShot(CHING);
			}
	}

	public void play_collision_sfx (string name_string) {
		if (GenTools.Get_Pref("sound_on", 1) == 0) {return;}
			if (name_string == "splash") {
				SFX_AUDIO_SOURCE.PlayOneShot(SPLASH);
			}
	}

	public void play_character_sfx (string name_string) {
		if (GenTools.Get_Pref("sound_on", 1) == 0) {return;}
			if (name_string == "chomp") {
				SFX_AUDIO_SOURCE.PlayOneShot(CHOMP);
			}
	}

	public void play_death_sfx (string name_string) {
		if (GenTools.Get_Pref("sound_on", 1) == 0) {return;}
			// The names tr_duck_0 to tr_duck_3 map one-to-one to the four TR_DUCK clips.
			if (name_string == "tr_duck_0") {
				SFX_AUDIO_SOURCE.PlayOneShot(TR_DUCK_0);
			} else if (name_string == "tr_duck_1") {
				SFX_AUDIO_SOURCE.PlayOneShot(TR_DUCK_1);
			} else if (name_string == "tr_duck_2") {
				SFX_AUDIO_SOURCE.PlayOneShot(TR_DUCK_2);
			} else if (name_string == "tr_duck_3") {
				SFX_AUDIO_SOURCE.PlayOneShot(TR_DUCK_3);
			}
	}

	public void play_ambient_sfx (string name_string) {
		if (GenTools.Get_Pref("sound_on", 1) == 0) {return;}
			if (name_string == "chimp") {
				SFX_AUDIO_SOURCE.PlayOneShot(CHIMP);
			} else if (name_string == "duck_1") {
				SFX_AUDIO_SOURCE.PlayOneShot(DUCK_1);
			} else if (name_string == "duck_2") {
				SFX_AUDIO_SOURCE.PlayOneShot(DUCK_2);
			}
	}
	
	// =========================================================================
    public void Main () {}

// =========================================================================
}

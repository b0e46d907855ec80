/*
 * Moves a spawned duck down its lane toward negative z and removes it past the river's end.
 * State.balls_in_the_game tracks live ducks: Start adds one, and Crash_Into_Gator_Wall takes one
 * away before asking the game whether the round is over.
 */
using System;
using UnityEngine;

[System.Serializable]
public class TR_Duck : MonoBehaviour
{
	public int m_lane = 1;
	public Transform TRANSFORM;
	private float SPEED = 10;
	public bool m_destroyed;
	private float GATOR_END_OF_RIVER = -4;
	public string m_duck_color;
	
	public virtual void Start()
	{
		State.balls_in_the_game = State.balls_in_the_game + 1;
		TRANSFORM = transform;
	}
	
	public virtual void Update()
	{
		var deltaTime = Time.deltaTime;
		var new_z = TRANSFORM.position.z - deltaTime * SPEED;
		var position = TRANSFORM.position;
		position.z = new_z;
		TRANSFORM.position = position;
		if (TRANSFORM.position.z < GATOR_END_OF_RIVER)
		{
			Crash_Into_Gator_Wall();
		}
	}
	
	public virtual void Crash_Into_Gator_Wall()
	{
		State.balls_in_the_game = State.balls_in_the_game - 1;
		State.TR_game_script.Check_For_Game_Over();
		// m_lane, set by the spawner, picks the glitter emitter and the death sound; lanes outside
		// 0 to 3 play no sound.
		State.TR_game_script.A_GLITTER_BOMB_SCRIPTS[m_lane].StartCoroutine_Auto(State.TR_game_script.A_GLITTER_BOMB_SCRIPTS[m_lane].Glitter());
		if (m_lane == 0)
		{
			State.sound_script.play_death_sfx("tr_duck_0");
		}
		else if (m_lane == 1)
		{
			State.sound_script.play_death_sfx("tr_duck_1");
		}
		else if (m_lane == 2)
		{
			State.sound_script.play_death_sfx("tr_duck_2");
		}
		else if (m_lane == 3)
		{
			State.sound_script.play_death_sfx("tr_duck_3");
		}
		Destroy(gameObject);
	}
	
	public virtual void Main()
	{
	}
}

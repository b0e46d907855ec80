/*
 * Keeps two running scores on text meshes and, at game over, grows a result sign and hands off to
 * the game script. Show_Result picks the win or lose texture by comparing the scores. It adds a
 * win icon through Add_Duck_Win_Icon, which counts wins in State.duck_win_icons_per_player and
 * calls Cant_Play_Again from the fifth win. Update waits for State.game_over, then scales the sign
 * each frame until it is full size, calls Game_Over once and disables itself.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Scoreboard : MonoBehaviour
{
	public TextMesh TEXT_YOUR_SCORE;
	public TextMesh TEXT_OPPONENT_SCORE;
	public Transform TRANS_RESULT;
	public GameObject OBJ_RESULT;
	public Texture[] TEXTURE_RESULTS;
	private Vector3 MAX_RESULT_SIZE = new Vector3(0.4f, 1.2f, 0.36f);
	private float MAX_SIZE_X = 0.4f;
	public int m_my_score;
	private int m_opponent_score;
	public Renderer RENDERER_SWATCH;
	private float[] ADS_COMPUTER_DUCK_WIN_ICON_SPAWN_LOCS_Y = new float[]{34.4f, 38.5f};
	
	public virtual void Start()
	{
		// The sign starts at half size, which leaves Update room to grow it.
		TRANS_RESULT.localScale = MAX_RESULT_SIZE * 0.5f;
		var length = 12000;
		TEXT_YOUR_SCORE.renderer.material.renderQueue = length;
		TEXT_OPPONENT_SCORE.renderer.material.renderQueue = length;
	}
	
	public virtual void Increase_Scores(int you_amount, int opponent_amount)
	{
		m_my_score += you_amount;
		TEXT_YOUR_SCORE.text = m_my_score.ToString();
		m_opponent_score += opponent_amount;
		TEXT_OPPONENT_SCORE.text = m_opponent_score.ToString();
	}
	
	public virtual void Show_Result(int player_index)
	{
		OBJ_RESULT.active = true;
		if (State.game_mode == 2)
		{
			var new_y = OBJ_RESULT.transform.localPosition.y - 1.3f;
			var local_pos = OBJ_RESULT.transform.localPosition;
			local_pos.y = new_y;
			OBJ_RESULT.transform.localPosition = local_pos;
		}
		if (m_my_score > m_opponent_score)
		{
			OBJ_RESULT.renderer.material.mainTexture = TEXTURE_RESULTS[0];
			// The pre-increment stores the new win count and passes it on, so the first win places
			// icon number 1.
			Add_Duck_Win_Icon((++State.duck_win_icons_per_player[player_index]), player_index);
		}
		else
		{
			// On a loss or a tie in game mode 2, index 1 is credited with the win.
			if (State.game_mode == 2)
			{
				Add_Duck_Win_Icon((++State.duck_win_icons_per_player[(1)]), 1);
			}
			OBJ_RESULT.renderer.material.mainTexture = TEXTURE_RESULTS[1];
		}
	}
	
	public virtual void Add_Duck_Win_Icon(int win_number, int player_index)
	{
		var swatch_transform = RENDERER_SWATCH.transform;
		var icon = (GameObject)Instantiate(State.game_script.PREFAB_DUCK_ICON, swatch_transform.position, TRANS_RESULT.rotation);
		var icon_transform = icon.transform;
		icon_transform.parent = swatch_transform;
		icon.renderer.material.renderQueue = 10000;
		if (State.game_mode == 2 && player_index == 1)
		{
			var local_pos = icon_transform.localPosition;
			// In mode 2, player 1's icons fill leftward: win 1 at x = 25, win 2 at 22.5.
			local_pos.x = 27.5f - 2.5f * win_number;
			icon_transform.localPosition = local_pos;
			local_pos = icon_transform.localPosition;
			local_pos.y = this.ADS_COMPUTER_DUCK_WIN_ICON_SPAWN_LOCS_Y[State.full_version];
			icon_transform.localPosition = local_pos;
		}
		else
		{
			var local_pos = icon_transform.localPosition;
			// Other icons fill rightward: win 1 at x = 7, win 2 at 9.5.
			local_pos.x = 4.5f + 2.5f * win_number;
			icon_transform.localPosition = local_pos;
			local_pos = icon_transform.localPosition;
			local_pos.y = icon_transform.localPosition.y - 1.5f;
			icon_transform.localPosition = local_pos;
		}
		if (win_number >= 5)
		{
			State.game_script.Cant_Play_Again();
		}
	}
	
	public virtual void Update()
	{
		if (State.game_over)
		{
			var deltaTime = Time.deltaTime;
			// Growth is proportional to the current width, so the sign grows roughly
			// exponentially: from 0.2 it reaches 0.4 in about 0.7 s.
			var growth = TRANS_RESULT.localScale.x * deltaTime;
			if (TRANS_RESULT.localScale.x + growth >= MAX_RESULT_SIZE.x)
			{
				TRANS_RESULT.localScale = MAX_RESULT_SIZE;
				State.game_script.Game_Over();
				enabled = false;
			}
			else
			{
				var new_x = TRANS_RESULT.localScale.x + TRANS_RESULT.localScale.x * deltaTime;
				var local_scale = TRANS_RESULT.localScale;
				local_scale.x = new_x;
				TRANS_RESULT.localScale = local_scale;
				var new_y = TRANS_RESULT.localScale.y + TRANS_RESULT.localScale.y * deltaTime;
				local_scale = TRANS_RESULT.localScale;
				local_scale.y = new_y;
				TRANS_RESULT.localScale = local_scale;
			}
		}
	}
	
	public virtual void Main()
	{
	}
}

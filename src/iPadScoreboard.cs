using UnityEngine;
using System.Collections;

/// <summary>
/// Per-player score display and win banner; while the game is over the banner grows and then starts
/// the game-over sequence.
/// </summary>
[System.Serializable]
public class iPadScoreboard : MonoBehaviour
{
	public TextMesh TEXT_YOUR_SCORE;

	public Transform TRANS_RESULT;

	public GameObject OBJ_RESULT;

	public Texture[] TEXTURE_RESULTS;

	public float ACTIVE_POSITION_X;

	public Renderer RENDERER_SWATCH;

	private Vector3 MAX_RESULT_SIZE;

	private float MAX_SIZE_X;

	public int m_my_score;

	public iPadScoreboard()
	{
		this.MAX_RESULT_SIZE = new Vector3(0.4f, 1.2f, 0.36f);
		this.MAX_SIZE_X = 0.4f;
	}

	public virtual IEnumerator Start()
	{
		// The banner starts at half its maximum size so the growth in Update has a non-zero base.
		this.TRANS_RESULT.localScale = this.MAX_RESULT_SIZE * 0.5f;
		int text_render_value = 12000;
		this.TEXT_YOUR_SCORE.renderer.material.renderQueue = text_render_value;
		yield return new WaitForSeconds((float)2);
	}

	public virtual void Increase_Scores(int you_amount)
	{
		this.m_my_score += you_amount;
		this.TEXT_YOUR_SCORE.text = this.m_my_score.ToString();
	}

	public virtual void Show_Result(bool win, int player_index)
	{
		this.OBJ_RESULT.renderer.material.renderQueue = 10000;
		if (win)
		{
			this.OBJ_RESULT.active = true;
			this.OBJ_RESULT.renderer.material.mainTexture = this.TEXTURE_RESULTS[0];
			// The stored icon count is increased before it is passed on, so the first win draws
			// icon 1 at offset 7.
			this.Add_Duck_Win_Icon(State.duck_win_icons_per_player[player_index] = checked(State.duck_win_icons_per_player[player_index] + 1));
			Debug.Log(State.duck_win_icons_per_player[player_index]);
		}
	}

	public virtual void Add_Duck_Win_Icon(int win_number)
	{
		Transform temp_transform = this.RENDERER_SWATCH.transform;
		GameObject temp_icon_object = ((GameObject)(Object)Instantiate(State.ipad_main_menu_script.PREFAB_DUCK_ICON, temp_transform.position, this.TRANS_RESULT.rotation));
		Transform temp_icon_transform = temp_icon_object.transform;
		temp_icon_transform.parent = temp_transform;
		// Icons are spaced 3 units apart, starting 4 units past the swatch.
		float temp_float = temp_icon_transform.localPosition.x + checked(4 + (3 * win_number));
		Vector3 temp_vec = temp_icon_transform.localPosition;
		temp_vec.x = temp_float;
		temp_icon_transform.localPosition = temp_vec;
		float temp2_float = temp_icon_transform.localPosition.y - 1;
		Vector3 temp_vec2 = temp_icon_transform.localPosition;
		temp_vec2.y = temp2_float;
		temp_icon_transform.localPosition = temp_vec2;
		temp_icon_object.renderer.material.renderQueue = 10000;
	}

	public virtual void Team_Add_Duck_Win_Icon(int player_index)
	{
		this.Add_Duck_Win_Icon(State.duck_win_icons_per_player[player_index] = checked(State.duck_win_icons_per_player[player_index] + 1));
	}

	public virtual void Update()
	{
		if (State.game_over)
		{
			float temp2_float = Time.deltaTime;
			// The step is proportional to the current scale, so growth is exponential at about e
			// per second.
			float temp_float = this.TRANS_RESULT.localScale.x * temp2_float;
			if (this.TRANS_RESULT.localScale.x + temp_float >= this.MAX_RESULT_SIZE.x)
			{
				// Runs only once, because the component disables itself straight after starting
				// Game_Over.
				this.TRANS_RESULT.localScale = this.MAX_RESULT_SIZE;
				State.ipad_game_script.StartCoroutine_Auto(State.ipad_game_script.Game_Over());
				this.enabled = false;
			}
			else
			{
				float temp3_float = this.TRANS_RESULT.localScale.x + (this.TRANS_RESULT.localScale.x * temp2_float);
				Vector3 temp_vec = this.TRANS_RESULT.localScale;
				temp_vec.x = temp3_float;
				this.TRANS_RESULT.localScale = temp_vec;
				float temp4_float = this.TRANS_RESULT.localScale.y + (this.TRANS_RESULT.localScale.y * temp2_float);
				Vector3 temp_vec2 = this.TRANS_RESULT.localScale;
				temp_vec2.y = temp4_float;
				this.TRANS_RESULT.localScale = temp_vec2;
			}
		}
	}
}

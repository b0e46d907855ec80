/*
 * Shows one player's score and, at game end, grows a result sign before handing control back to
 * the game script. Increase_Scores adds to m_my_score and refreshes the text. Show_Result shows
 * the win texture and places a duck icon by the shared per-player win count. Update waits for
 * State.game_over, grows TRANS_RESULT each frame, then starts Game_Over and disables itself.
 */
using UnityEngine;
using System.Collections;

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
		// Growth in Update is proportional to the current scale, so it starts from half size; a
		// scale of zero would never grow.
		this.TRANS_RESULT.localScale = this.MAX_RESULT_SIZE * 0.5f;
		this.TEXT_YOUR_SCORE.renderer.material.renderQueue = 12000;
		yield return new WaitForSeconds(2f);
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
			// Pre-increment, so the first win places icon number 1.
			this.Add_Duck_Win_Icon(++State.duck_win_icons_per_player[player_index]);
			Debug.Log(State.duck_win_icons_per_player[player_index]);
		}
	}

	public virtual void Add_Duck_Win_Icon(int win_number)
	{
		Transform swatch_transform = this.RENDERER_SWATCH.transform;
		GameObject icon_object = (GameObject)Instantiate(State.ipad_main_menu_script.PREFAB_DUCK_ICON, swatch_transform.position, this.TRANS_RESULT.rotation);
		Transform icon_transform = icon_object.transform;
		icon_transform.parent = swatch_transform;
		Vector3 local_pos = icon_transform.localPosition;
		// Icons step 3 units apart: the first sits at +7, the second at +10.
		local_pos.x += 4 + (3 * win_number);
		icon_transform.localPosition = local_pos;
		Vector3 local_pos2 = icon_transform.localPosition;
		local_pos2.y -= 1;
		icon_transform.localPosition = local_pos2;
		icon_object.renderer.material.renderQueue = 10000;
	}

	public virtual void Team_Add_Duck_Win_Icon(int player_index)
	{
		this.Add_Duck_Win_Icon(++State.duck_win_icons_per_player[player_index]);
	}

	public virtual void Update()
	{
		if (State.game_over)
		{
			float deltaTime = Time.deltaTime;
			// x and y grow by their own size times deltaTime, about doubling per 0.69 seconds; z
			// stays fixed and only x is checked against the limit.
			float step = this.TRANS_RESULT.localScale.x * deltaTime;
			if (this.TRANS_RESULT.localScale.x + step >= this.MAX_RESULT_SIZE.x)
			{
				this.TRANS_RESULT.localScale = this.MAX_RESULT_SIZE;
				State.ipad_game_script.StartCoroutine_Auto(State.ipad_game_script.Game_Over());
				// Disabling stops Update, so Game_Over is started only once.
				this.enabled = false;
			}
			else
			{
				Vector3 scale = this.TRANS_RESULT.localScale;
				scale.x += this.TRANS_RESULT.localScale.x * deltaTime;
				this.TRANS_RESULT.localScale = scale;
				Vector3 scale2 = this.TRANS_RESULT.localScale;
				scale2.y += this.TRANS_RESULT.localScale.y * deltaTime;
				this.TRANS_RESULT.localScale = scale2;
			}
		}
	}
}

/*
 * Menu controls for one player slot. A team button cycles the slot's team number and a toggle
 * flips CPU or player; both live in shared State arrays indexed by PLAYER_NUMBER - 1.
 * Is_Member_Button routes a tapped object to this slot. Setup_Team_Color applies the team to the
 * crocodile textures, the scoreboard swatch and position, and the toggle's visibility. Awake
 * records the start position and button scales before any rescaling, and Setup_Vs_Mode restores
 * the position and reapplies both choices.
 */
using UnityEngine;

[System.Serializable]
public class iPadPlayerSetup : MonoBehaviour
{
	public iPadPlayerButton S_THIS_PLAYER_BUTTON;

	public Transform TRANS_THIS_PLAYER;

	private float m_active_position_x;

	public GameObject OBJ_B_TEAM;

	public GameObject OBJ_B_CPU_PLAYER;

	public GameObject OBJ_T_PLAYER;

	public Renderer RENDERER_ADD;

	private Color COLOR_SELECTED;

	private Color COLOR_NOT_SELECTED;

	private int m_player_number;

	public int PLAYER_NUMBER;

	private Vector3 m_unselected_cpu_size;

	private Vector3 m_unselected_player_size;

	private float[] A_SCOREBOARD_ACTIVE_POS_X;

	public iPadPlayerSetup()
	{
		this.COLOR_SELECTED = Color.green;
		this.COLOR_NOT_SELECTED = Color.grey;
		// Active scoreboard x per slot index: slots 1 and 2 use 0, slots 3 and 4 sit on either
		// side.
		this.A_SCOREBOARD_ACTIVE_POS_X = new float[]{0.0f, 0.0f, -0.535900f, 0.535900f};
	}

	public virtual void Awake()
	{
		// Base scales are saved here because Set_Cpu_Player multiplies them by 1.5; scaling from
		// the saved values keeps repeated toggles from compounding.
		this.m_active_position_x = this.TRANS_THIS_PLAYER.position.x;
		this.m_unselected_cpu_size = this.OBJ_B_CPU_PLAYER.transform.localScale;
		this.m_unselected_player_size = this.OBJ_T_PLAYER.transform.localScale;
	}

	public virtual void Start()
	{
		// Without the full version, slots 3 and 4 show the lock texture on the add button,
		// narrowed to 60% width.
		if (State.full_version == 0)
		{
			if (this.PLAYER_NUMBER >= 3)
			{
				this.RENDERER_ADD.material.mainTexture = State.ipad_main_menu_script.TEXTURE_LOCK;
				float temp_float = this.RENDERER_ADD.transform.localScale.x * 0.6f;
				Vector3 temp_vec = this.RENDERER_ADD.transform.localScale;
				temp_vec.x = temp_float;
				this.RENDERER_ADD.transform.localScale = temp_vec;
			}
		}
	}

	public virtual void Setup_Vs_Mode()
	{
		this.Set_Cpu_Player();
		Vector3 position = this.TRANS_THIS_PLAYER.position;
		position.x = this.m_active_position_x;
		this.TRANS_THIS_PLAYER.position = position;
		this.OBJ_B_CPU_PLAYER.renderer.material.renderQueue = 10000;
		this.OBJ_T_PLAYER.renderer.material.renderQueue = 10000;
		this.Setup_Team_Color();
	}

	public virtual bool Is_Member_Button(GameObject button_object)
	{
		bool temp;
		if (button_object == this.OBJ_B_TEAM)
		{
			// A locked slot still claims the tap by returning true, but changes nothing and skips
			// the render queue reset.
			bool temp_bool = State.full_version == 0;
			if (temp_bool)
			{
				temp_bool = this.PLAYER_NUMBER >= 3;
			}
			if (temp_bool)
			{
				return true;
			}
			else
			{
				checked
				{
					// Cycles the team through 0 to 4, so 4 wraps to 0; team 0 turns the slot off
					// in Setup_Team_Color.
					State.ipad_player_team_numbers[this.PLAYER_NUMBER - 1] = (State.ipad_player_team_numbers[this.PLAYER_NUMBER - 1] + 1) % 5;
				}
				this.Setup_Team_Color();
				temp = true;
			}
		}
		else if (button_object == this.OBJ_B_CPU_PLAYER)
		{
			checked
			{
				// Toggles between 0 (CPU) and 1 (player).
				State.ipad_cpu_or_player[this.PLAYER_NUMBER - 1] = (State.ipad_cpu_or_player[this.PLAYER_NUMBER - 1] + 1) % 2;
			}
			this.Set_Cpu_Player();
			temp = true;
		}
		else
		{
			return false;
		}
		// Set_Cpu_Player has just swapped these materials, so the render queue is set again after
		// it.
		this.OBJ_B_CPU_PLAYER.renderer.material.renderQueue = 10000;
		this.OBJ_T_PLAYER.renderer.material.renderQueue = 10000;
		return temp;
	}

	public virtual void Set_Cpu_Player()
	{
		// The selected choice is shown at 1.5 times its saved scale and the other at its saved
		// scale.
		if (State.ipad_cpu_or_player[this.PLAYER_NUMBER - 1] == 0)
		{
			this.OBJ_B_CPU_PLAYER.renderer.material = State.ipad_main_menu_script.A_MAT_CPU_SELECTED;
			this.OBJ_B_CPU_PLAYER.transform.localScale = this.m_unselected_cpu_size * 1.5f;
			this.OBJ_T_PLAYER.renderer.material = State.ipad_main_menu_script.A_MAT_PLAYER_UNSELECTED;
			this.OBJ_T_PLAYER.transform.localScale = this.m_unselected_player_size;
		}
		else
		{
			this.OBJ_B_CPU_PLAYER.renderer.material = State.ipad_main_menu_script.A_MAT_CPU_UNSELECTED;
			this.OBJ_B_CPU_PLAYER.transform.localScale = this.m_unselected_cpu_size;
			this.OBJ_T_PLAYER.renderer.material = State.ipad_main_menu_script.A_MAT_PLAYER_SELECTED;
			this.OBJ_T_PLAYER.transform.localScale = this.m_unselected_player_size * 1.5f;
		}
	}

	public virtual void Setup_Team_Color()
	{
		int team_number = State.ipad_player_team_numbers[this.PLAYER_NUMBER - 1];
		this.S_THIS_PLAYER_BUTTON.Set_Textures(State.ipad_main_menu_script.A_TEXTURE_GATORS[team_number]);
		iPadGame game_script = State.ipad_game_script;
		// Team n takes swatch n - 1; team 0 moves the scoreboard out to x = -50, hides the toggle
		// and shows the add button.
		if (team_number != 0)
		{
			Renderer swatch_renderer = game_script.A_SCOREBOARD_SCRIPTS[this.PLAYER_NUMBER - 1].RENDERER_SWATCH;
			swatch_renderer.material.mainTexture = State.ipad_main_menu_script.A_TEXTURE_SWATCHES[team_number - 1];
			Vector3 local_pos = game_script.A_TRANS_PLAYER_SCOREBOARDS[this.PLAYER_NUMBER - 1].localPosition;
			local_pos.x = this.A_SCOREBOARD_ACTIVE_POS_X[this.PLAYER_NUMBER - 1];
			game_script.A_TRANS_PLAYER_SCOREBOARDS[this.PLAYER_NUMBER - 1].localPosition = local_pos;
		}
		else
		{
			Vector3 local_pos = game_script.A_TRANS_PLAYER_SCOREBOARDS[this.PLAYER_NUMBER - 1].localPosition;
			local_pos.x = -50f;
			game_script.A_TRANS_PLAYER_SCOREBOARDS[this.PLAYER_NUMBER - 1].localPosition = local_pos;
		}
		this.OBJ_B_CPU_PLAYER.active = team_number != 0;
		this.OBJ_T_PLAYER.active = team_number != 0;
		this.RENDERER_ADD.enabled = (team_number == 0);
	}
}

/*
 * Runs the pre-match screen where each player picks a character on a rotating carousel and then a
 * ball. Awake registers the component in TBState, caches the camera and spinner pose, and disables
 * itself until Start_Selection_Screen spawns the prefabs and selects slot 0. Update raycasts
 * released touches or clicks into Button_Up, which queues carousel spins, moves from character to
 * ball picking, or records a ball. Spinning snaps the carousel to a slot and calls
 * Select_Character. Picks are stored in TBState.a_player_characters and a_player_balls at
 * m_current_player_index, and Done_Selecting_For_This_Player moves on to the next player, a CPU
 * pick or Start_Game.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Object = System.Object;
using Array = UnityScript.Lang.Array;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class TB_Selection_Screen : MonoBehaviour
{
	/// <summary>
	/// Camera start poses are indexed by TBState.full_version, so that value must be 0 or 1.
	/// </summary>
	private Vector3[] A_CAM_START_POSITION = new Vector3[2] { new Vector3(0f, -2f, 22f), new Vector3(0f, -2f, 22f) };

	private Vector3[] A_CAM_START_ROTATION = new Vector3[2] { new Vector3(30f, 180f, 0f), new Vector3(30f, 180f, 0f) };

	/// <summary>
	/// Camera pose for the ball screen, indexed by TBState.full_version in the same way as the
	/// start poses.
	/// </summary>
	private Vector3[] A_CAM_BALL_SELECT_POS = new Vector3[2] { new Vector3(0f, -66.1f, -170.5f), new Vector3(0f, -66.1f, -170.5f) };

	private Vector3[] A_CAM_BALL_SELECT_ROT = new Vector3[2] { new Vector3(0f, 180f, 0f), new Vector3(0f, 180f, 0f) };

	private Transform TRANS_CAMERA;

	public Transform[] A_CHAR_SPAWNS;

	public GameObject[] A_CHAR_PREFABS;

	public Transform[] A_BALL_SPAWNS;

	public GameObject[] A_BALL_PREFABS;

	/// <summary>
	/// Spawned characters in prefab order; Select_Character turns a carousel slot into an index
	/// into this array.
	/// </summary>
	private Array a_characters = new Array();

	private Array a_balls = new Array();

	public Transform TRANS_FX_SELECTED_CHAR;

	public Transform TRANS_FX_SELECTED_BALL;

	/// <summary>
	/// Zero-based index of the player now choosing; it indexes the TBState pick lists,
	/// A_PLAYER_WAIT_LOCATIONS and A_PLAYER_NUMBERS.
	/// </summary>
	private int m_current_player_index;

	public GameObject OBJ_B_DONE;

	public GameObject OBJ_B_BACK;

	private Vector3 ACTIVE_SELECTED_CHAR_POS = new Vector3(0f, 9f, -9.5f);

	public GameObject OBJ_CHAR_SPAWN_PARENT;

	public GameObject OBJ_BALL_SPAWN_PARENT;

	public GameObject PLAYER_TEXT_TEXTURE;

	public GameObject[] A_PLAYER_NUMBERS;

	/// <summary>
	/// Holds "character", "ball" or "player" depending on which step of the selection is showing.
	/// </summary>
	private string m_active_screen;

	public Transform TRANS_SPINNER;

	/// <summary>
	/// Spinner pose captured in Awake so that Start_Game can put the spinner back where it began.
	/// </summary>
	private Vector3 spinner_position;

	private Quaternion spinner_rotation;

	public GameObject OBJ_B_SPIN_LEFT;

	public GameObject OBJ_B_SPIN_RIGHT;

	private int m_direction_click_count;

	/// <summary>
	/// Angle between carousel slots; 360 / 72 gives five slots per full turn.
	/// </summary>
	private float DEGREES_BETWEEN_SELECTIONS = 72f;

	private float ROTATION_SPEED = 100f;

	/// <summary>
	/// Signed degrees turned so far in the current spin, growing toward m_degrees_to_rotate with
	/// the same sign.
	/// </summary>
	private float m_degrees_rotated;

	/// <summary>
	/// Signed spin target in degrees; 0 means the carousel is idle and Spinning does nothing.
	/// </summary>
	private float m_degrees_to_rotate;

	public Transform TRANS_CAROUSEL;

	public virtual void Start()
	{
		// In the full version the player label and every player number are raised by 0.16 local
		// units.
		if (State.full_version != 0)
		{
			Vector3 localPosition = PLAYER_TEXT_TEXTURE.transform.localPosition;
			localPosition.y += 0.16f;
			PLAYER_TEXT_TEXTURE.transform.localPosition = localPosition;
			for (int i = 0; i < A_PLAYER_NUMBERS.Length; i++)
			{
				Vector3 localPosition2 = A_PLAYER_NUMBERS[i].transform.localPosition;
				localPosition2.y += 0.16f;
				A_PLAYER_NUMBERS[i].transform.localPosition = localPosition2;
			}
		}
	}

	public virtual void Awake()
	{
		TBState.TB_selection_screen_script = this;
		TRANS_CAMERA = Camera.main.transform;
		// Keeps Update from polling input or spinning the carousel until Start_Selection_Screen
		// enables the component.
		base.enabled = false;
		spinner_position = TRANS_SPINNER.position;
		spinner_rotation = TRANS_SPINNER.rotation;
	}

	public virtual void Start_Selection_Screen()
	{
		base.enabled = true;
		PLAYER_TEXT_TEXTURE.active = true;
		A_PLAYER_NUMBERS[0].active = true;
		m_active_screen = "character";
		Set_Starting_Camera_Position();
		Create_Characters();
		Create_Balls();
		Setup_UI();
		// Slot 0 maps to character index (0 + 1) / 72, truncated to 0, so the first character is
		// picked at once.
		Select_Character(0f);
	}

	public virtual void Set_Starting_Camera_Position()
	{
		TRANS_CAMERA.localPosition = A_CAM_START_POSITION[TBState.full_version];
		TRANS_CAMERA.localEulerAngles = A_CAM_START_ROTATION[TBState.full_version];
	}

	public virtual void Create_Characters()
	{
		for (int i = 0; i < A_CHAR_PREFABS.Length; i++)
		{
			// A_CHAR_SPAWNS needs an entry for each prefab; each character is parented to its
			// spawn point.
			GameObject gameObject = (GameObject)Instantiate(A_CHAR_PREFABS[i], A_CHAR_SPAWNS[i].position, A_CHAR_SPAWNS[i].rotation);
			gameObject.transform.parent = A_CHAR_SPAWNS[i];
			a_characters.Push(gameObject);
		}
	}

	public virtual void Create_Balls()
	{
		for (int i = 0; i < A_BALL_PREFABS.Length; i++)
		{
			GameObject gameObject = (GameObject)Instantiate(A_BALL_PREFABS[i], A_BALL_SPAWNS[i].position, A_BALL_SPAWNS[i].rotation);
			// Balls are not parented to their spawn points, unlike characters.
			a_balls.Push(gameObject);
		}
	}

	public virtual void Setup_UI()
	{
		// The buttons are switched on only for the first player; for later players
		// Next_Player_Selection reactivates the spin buttons.
		if (m_current_player_index == 0)
		{
			OBJ_B_SPIN_RIGHT.active = true;
			OBJ_B_SPIN_LEFT.active = true;
			OBJ_B_DONE.active = true;
			OBJ_B_BACK.active = true;
		}
	}

	public virtual void Start_Game()
	{
		// Destroys every spawned character and ball whose component does not report it as taken,
		// so only chosen ones survive.
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(a_characters);
		while (enumerator.MoveNext())
		{
			GameObject gameObject = (GameObject)RuntimeServices.Coerce(enumerator.Current, typeof(GameObject));
			TB_Character character = (TB_Character)gameObject.GetComponent(typeof(TB_Character));
			UnityRuntimeServices.Update(enumerator, gameObject);
			if (!character.Character_Is_Taken())
			{
				UnityEngine.Object.Destroy(gameObject);
				UnityRuntimeServices.Update(enumerator, gameObject);
			}
		}
		IEnumerator enumerator2 = UnityRuntimeServices.GetEnumerator(a_balls);
		while (enumerator2.MoveNext())
		{
			GameObject gameObject2 = (GameObject)RuntimeServices.Coerce(enumerator2.Current, typeof(GameObject));
			TB_Ball ball = (TB_Ball)gameObject2.GetComponent(typeof(TB_Ball));
			UnityRuntimeServices.Update(enumerator2, gameObject2);
			if (!ball.Ball_Is_Taken())
			{
				UnityEngine.Object.Destroy(gameObject2);
				UnityRuntimeServices.Update(enumerator2, gameObject2);
			}
		}
		// Then removes the selection highlights and spawn parents, hands control to the game
		// script, restores the spinner pose and destroys this object.
		UnityEngine.Object.Destroy(TRANS_FX_SELECTED_CHAR.gameObject);
		UnityEngine.Object.Destroy(TRANS_FX_SELECTED_BALL.gameObject);
		UnityEngine.Object.Destroy(OBJ_CHAR_SPAWN_PARENT);
		UnityEngine.Object.Destroy(OBJ_BALL_SPAWN_PARENT);
		TBState.tb_game_script.Start_Game();
		TRANS_SPINNER.position = spinner_position;
		TRANS_SPINNER.rotation = spinner_rotation;
		UnityEngine.Object.Destroy(base.gameObject);
	}

	public virtual bool Player_Did_Select_Character()
	{
		// A longer list only logs a warning and makes the method return false.
		if (TBState.a_player_characters.length > m_current_player_index + 1)
		{
			Debug.Log("WARNING: TBState.a_player_characters.length > m_current_player_index, you fucked up");
		}
		// True when the current player already has an entry; for index 1 that needs exactly two
		// entries in the list.
		return TBState.a_player_characters.length == m_current_player_index + 1;
	}

	public virtual bool Player_Did_Select_Ball()
	{
		if (TBState.a_player_balls.length > m_current_player_index + 1)
		{
			Debug.Log("WARNING: TBState.a_player_balls.length > m_current_player_index, you fucked up");
		}
		return TBState.a_player_balls.length == m_current_player_index + 1;
	}

	public virtual void Select_Ball(GameObject clicked_object)
	{
		// The ball highlight moves to the clicked ball; the pick replaces the current player's
		// entry or is appended if none exists yet.
		TRANS_FX_SELECTED_BALL.position = clicked_object.transform.position;
		if (Player_Did_Select_Ball())
		{
			TBState.a_player_balls[m_current_player_index] = clicked_object;
		}
		else
		{
			TBState.a_player_balls.Push(clicked_object);
		}
	}

	public virtual void Done_Selecting_For_This_Player()
	{
		// Both pick lists must already hold an entry at the current index.
		GameObject gameObject = (GameObject)RuntimeServices.Coerce(TBState.a_player_characters[m_current_player_index], typeof(GameObject));
		GameObject gameObject2 = (GameObject)RuntimeServices.Coerce(TBState.a_player_balls[m_current_player_index], typeof(GameObject));
		// The chosen character is moved to this player's wait location and given the ball.
		gameObject.transform.position = TBState.tb_game_script.A_PLAYER_WAIT_LOCATIONS[m_current_player_index].position;
		gameObject.transform.rotation = TBState.tb_game_script.A_PLAYER_WAIT_LOCATIONS[m_current_player_index].rotation;
		TB_Ball ball = (TB_Ball)gameObject2.GetComponent(typeof(TB_Ball));
		ball.Assign_Ball_To_Character(gameObject);
		// The ball highlight is lifted 30 units for the next chooser.
		Vector3 position = TRANS_FX_SELECTED_BALL.position;
		position.y += 30f;
		TRANS_FX_SELECTED_BALL.position = position;
		gameObject.transform.parent = null;
		TB_Character character = (TB_Character)gameObject.GetComponent(typeof(TB_Character));
		character.Set_Character_As_Taken();
		TB_Player player = (TB_Player)gameObject.GetComponent(typeof(TB_Player));
		player.Set_Waiting_Position();
		character.S_BALL = ball;
		character.Idle();
		player.S_BALL = ball;
		player.S_CHARACTER = character;
		// In vs_cpu, when the last human finishes, Select_CPU_Character_And_Ball raises the index
		// and calls back here, where index == number_of_players starts the game. Example with one
		// human: index 0 gives 0 + 1 == 1, so the CPU picks; index 1 then equals 1, so Start_Game
		// runs.
		if (TBState.game_type == "vs_cpu")
		{
			if (m_current_player_index + 1 == TBState.number_of_players)
			{
				Select_CPU_Character_And_Ball();
			}
			else if (m_current_player_index == TBState.number_of_players)
			{
				Start_Game();
			}
			else
			{
				Next_Player_Selection();
			}
		}
		else if (m_current_player_index + 1 == TBState.number_of_players)
		{
			Start_Game();
		}
		else
		{
			Next_Player_Selection();
		}
	}

	public virtual void Select_CPU_Character_And_Ball()
	{
		// The CPU takes the next index.
		m_current_player_index++;
		int character_index = 0;
		int ball_index = 0;
		bool character_chosen = false;
		// Draws random characters until one differs from player 0's pick; with a single character
		// the loop never finishes. Only player 0's pick is compared, not the taken flag.
		while (!character_chosen)
		{
			character_index = UnityEngine.Random.Range(0, a_characters.length);
			if (!RuntimeServices.EqualityOperator(TBState.a_player_characters[0], a_characters[character_index]))
			{
				TBState.a_player_characters.Push(a_characters[character_index]);
				character_chosen = true;
			}
		}
		bool ball_chosen = false;
		// Draws balls the same way, rejecting only player 0's ball.
		while (!ball_chosen)
		{
			ball_index = UnityEngine.Random.Range(0, a_balls.length);
			if (!RuntimeServices.EqualityOperator(TBState.a_player_balls[0], a_balls[ball_index]))
			{
				TBState.a_player_balls.Push(a_balls[ball_index]);
				ball_chosen = true;
			}
		}
		Done_Selecting_For_This_Player();
	}

	public virtual void Go_To_Ball_Selection_Screen()
	{
		// Only the spin buttons are hidden; Done and Back stay active, and balls are picked by
		// touching them in Button_Up.
		OBJ_B_SPIN_RIGHT.active = false;
		OBJ_B_SPIN_LEFT.active = false;
		m_active_screen = "ball";
		TRANS_CAMERA.localPosition = A_CAM_BALL_SELECT_POS[TBState.full_version];
		TRANS_CAMERA.localEulerAngles = A_CAM_BALL_SELECT_ROT[TBState.full_version];
	}

	public virtual void Next_Player_Selection()
	{
		OBJ_B_SPIN_RIGHT.active = true;
		OBJ_B_SPIN_LEFT.active = true;
		m_active_screen = "player";
		// Swaps the shown player number; A_PLAYER_NUMBERS needs an entry for every player index
		// reached.
		A_PLAYER_NUMBERS[m_current_player_index].active = false;
		Set_Starting_Camera_Position();
		m_current_player_index++;
		A_PLAYER_NUMBERS[m_current_player_index].active = true;
		// The index is now nonzero, so Setup_UI changes nothing here.
		Setup_UI();
	}

	public virtual void Back_Button()
	{
		// Reloads the "Bowling" scene, dropping the spawned selection objects.
		Application.LoadLevel("Bowling");
	}

	public virtual void Button_Up(GameObject touched_object)
	{
		if (touched_object == OBJ_B_SPIN_LEFT)
		{
			// Each press adds one slot of 72 degrees to the target, so two quick presses queue
			// 144.
			m_degrees_to_rotate -= DEGREES_BETWEEN_SELECTIONS;
			// If the target is not negative, a rightward spin was under way. The carousel is sent
			// back by the part of a slot already turned. Example: target 72 and rotated 50, a left
			// press gives 0, then the target becomes -50 and rotated 0.
			if (!(m_degrees_to_rotate < 0f))
			{
				m_degrees_to_rotate = 0f - m_degrees_rotated % DEGREES_BETWEEN_SELECTIONS;
				m_degrees_rotated = 0f;
			}
		}
		else if (touched_object == OBJ_B_SPIN_RIGHT)
		{
			m_degrees_to_rotate += DEGREES_BETWEEN_SELECTIONS;
			// Mirror of the left case: a rightward press during a leftward spin reverses it by the
			// partial slot already turned.
			if (!(m_degrees_to_rotate > 0f))
			{
				m_degrees_to_rotate = 0f - m_degrees_rotated % DEGREES_BETWEEN_SELECTIONS;
				m_degrees_rotated = 0f;
			}
		}
		else if (touched_object == OBJ_B_DONE)
		{
			// A recorded ball ends this player's turn; otherwise a recorded character moves to the
			// ball screen, and with neither the press does nothing.
			if (Player_Did_Select_Ball())
			{
				Done_Selecting_For_This_Player();
			}
			else if (Player_Did_Select_Character())
			{
				Go_To_Ball_Selection_Screen();
			}
		}
		else if (touched_object == OBJ_B_BACK)
		{
			Back_Button();
		}
		else
		{
			// Any other hit is matched against each spawned ball.
			for (int i = 0; i < a_balls.length; i++)
			{
				if (RuntimeServices.EqualityOperator(touched_object, a_balls[i]))
				{
					Select_Ball(touched_object);
				}
			}
		}
	}

	public virtual void Update()
	{
		// The carousel keeps spinning every frame, even with no input.
		Spinning();
		if (InputTools.Get_Touch_Count() <= 0)
		{
			return;
		}
		Touch theTouch = default(Touch);
		// With the mouse, theTouch stays default and InputTools reads mouse state instead.
		if (!InputTools.is_using_mouse)
		{
			theTouch = Input.GetTouch(0);
		}
		// Presses are ignored; only a release in the same frame triggers a raycast of up to 100
		// units.
		if (InputTools.Phase_is_Began(theTouch))
		{
			return;
		}
		if (InputTools.Phase_is_Ended(theTouch))
		{
			Ray ray = Camera.main.ScreenPointToRay(InputTools.Get_Position(theTouch));
			RaycastHit hitInfo = default(RaycastHit);
			if (Physics.Raycast(ray, out hitInfo, 100f))
			{
				Button_Up(hitInfo.collider.gameObject);
			}
		}
	}

	public virtual void Spinning()
	{
		if (m_degrees_to_rotate == 0f)
		{
			return;
		}
		// At 100 degrees per second, a 0.02 s frame gives a 2-degree step.
		float step = Time.deltaTime * ROTATION_SPEED;
		if (m_degrees_to_rotate > 0f)
		{
			// When the next step would reach or pass the target, the partial step is not applied.
			// The yaw snaps to the nearest slot, that slot is selected and the spin state resets.
			if (m_degrees_rotated + step >= m_degrees_to_rotate)
			{
				float angle = Nearest_Legit_Carousel_Angle();
				Vector3 eulerAngles = TRANS_CAROUSEL.eulerAngles;
				eulerAngles.y = angle;
				TRANS_CAROUSEL.eulerAngles = eulerAngles;
				Select_Character(angle);
				m_degrees_to_rotate = 0f;
				m_degrees_rotated = 0f;
				return;
			}
			m_degrees_rotated += step;
		}
		else if (m_degrees_to_rotate < 0f)
		{
			step *= -1f;
			// The step is negative here, so reaching the target means going at or below it.
			if (m_degrees_rotated + step <= m_degrees_to_rotate)
			{
				float angle = Nearest_Legit_Carousel_Angle();
				Vector3 eulerAngles = TRANS_CAROUSEL.eulerAngles;
				eulerAngles.y = angle;
				TRANS_CAROUSEL.eulerAngles = eulerAngles;
				Select_Character(angle);
				m_degrees_to_rotate = 0f;
				m_degrees_rotated = 0f;
				return;
			}
			m_degrees_rotated += step;
		}
		TRANS_CAROUSEL.Rotate(0f, step, 0f);
	}

	public virtual float Nearest_Legit_Carousel_Angle()
	{
		// Checks slots 72, 144, 216 and 288 against the yaw, and the yaw plus or minus 360, within
		// 0.51 * 72 = 36.72 degrees. Example: yaw 150 gives 144. If no slot matches, as for yaw
		// 350, the result is 0. The overlap past half a slot means a yaw of exactly 108 returns
		// the lower slot, 72.
		float yaw = TRANS_CAROUSEL.eulerAngles.y;
		float slot_angle = DEGREES_BETWEEN_SELECTIONS;
		while (slot_angle < 360f)
		{
			if (Mathf.Abs(slot_angle - yaw) <= DEGREES_BETWEEN_SELECTIONS * 0.51f)
			{
				return slot_angle;
			}
			if (Mathf.Abs(slot_angle - (yaw + 360f)) <= DEGREES_BETWEEN_SELECTIONS * 0.51f)
			{
				return slot_angle;
			}
			if (Mathf.Abs(slot_angle - (yaw - 360f)) <= DEGREES_BETWEEN_SELECTIONS * 0.51f)
			{
				return slot_angle;
			}
			slot_angle += DEGREES_BETWEEN_SELECTIONS;
		}
		return 0f;
	}

	public virtual void Select_Character(float carousel_angle)
	{
		// Slot angles map to indexes 0 to 4; 288 gives 289 / 72 = 4.01, truncated to 4, so
		// a_characters needs five entries.
		int character_index = (int)((carousel_angle + 1f) / DEGREES_BETWEEN_SELECTIONS);
		GameObject gameObject = (GameObject)RuntimeServices.Coerce(a_characters[character_index], typeof(GameObject));
		TB_Character character = (TB_Character)gameObject.GetComponent(typeof(TB_Character));
		// A taken character is not selected; its highlight moves to y = 30 and the player's
		// current pick stays unchanged.
		if (character.Character_Is_Taken())
		{
			Vector3 position = TRANS_FX_SELECTED_CHAR.position;
			position.y = 30f;
			TRANS_FX_SELECTED_CHAR.position = position;
			return;
		}
		character.Cheer();
		if (Player_Did_Select_Character())
		{
			// The previous pick stops cheering before the new character replaces it.
			GameObject gameObject2 = (GameObject)RuntimeServices.Coerce(TBState.a_player_characters[m_current_player_index], typeof(GameObject));
			TB_Character previous_character = (TB_Character)gameObject2.GetComponent(typeof(TB_Character));
			previous_character.Idle();
			TBState.a_player_characters[m_current_player_index] = a_characters[character_index];
		}
		else
		{
			TBState.a_player_characters.Push(a_characters[character_index]);
		}
		TRANS_FX_SELECTED_CHAR.position = ACTIVE_SELECTED_CHAR_POS;
	}
}

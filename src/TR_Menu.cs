/*
 * Drives an in-game menu: Awake registers it in State and resets static variables, and Start hides
 * the ad object in the full version, then runs a countdown that calls
 * State.TR_game_script.Start_Game. Update raycasts the first touch or the mouse into the scene and
 * remembers the object hit on press. Releasing over that same object calls Button_Up, which
 * reloads a level or opens a store page. Dragging off the pressed object cancels it, and dragging
 * back re-arms it. Game_Over_Menu moves the two buttons to x=2 and x=-2.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class TR_Menu : MonoBehaviour
{
	private bool m_original_button_cancelled;
	private GameObject m_down_button;
	public GameObject OBJ_B_BACK_TO_MAIN;
	public GameObject OBJ_B_PLAY_AGAIN;
	public Texture[] A_COUNTDOWN_TEXTURES;
	public GameObject OBJ_COUNTDOWN;
	public GameObject OBJ_AD_SPACE;

	public virtual void Awake()
	{
		State.TR_menu_script = this;
		State.Reset_Static_Vars();
	}

	public virtual void Start()
	{
		if (State.full_version == 1)
		{
			OBJ_AD_SPACE.active = false;
		}
		StartCoroutine(Countdown());
	}

	public virtual IEnumerator Countdown()
	{
		OBJ_COUNTDOWN.active = true;
		OBJ_COUNTDOWN.renderer.material.renderQueue = 12000;
		// Textures go from index 2 down to 0, one per second, so A_COUNTDOWN_TEXTURES needs at
		// least three entries and the game starts after three seconds.
		for (int i = 2; i >= 0; i -= 1)
		{
			OBJ_COUNTDOWN.renderer.material.mainTexture = A_COUNTDOWN_TEXTURES[i];
			yield return new WaitForSeconds(1);
		}
		OBJ_COUNTDOWN.active = false;
		State.TR_game_script.Start_Game();
	}

	public virtual void Game_Over_Menu()
	{
		Vector3 lp;
		lp = OBJ_B_BACK_TO_MAIN.transform.localPosition;
		lp.x = 2;
		OBJ_B_BACK_TO_MAIN.transform.localPosition = lp;
		lp = OBJ_B_PLAY_AGAIN.transform.localPosition;
		lp.x = -2;
		OBJ_B_PLAY_AGAIN.transform.localPosition = lp;
	}

	public virtual void Update()
	{
		if (InputTools.Get_Touch_Count() > 0)
		{
			Touch t = default(Touch);
			// In mouse mode t stays default and is passed unchanged to the InputTools position and
			// phase checks.
			if (!InputTools.is_using_mouse)
			{
				t = Input.GetTouch(0);
			}
			Ray ray = Camera.main.ScreenPointToRay(InputTools.Get_Position(t));
			RaycastHit hit = default(RaycastHit);
			if (InputTools.Phase_is_Began(t))
			{
				// Cleared on every press, so a press that hits nothing leaves no old button to
				// match on release.
				InputTools.m_down_button = null;
				if (Physics.Raycast(ray, out hit, 100))
				{
					GameObject down_button;
					down_button = hit.collider.gameObject;
					InputTools.m_down_button = down_button;
					Button_Down(down_button);
				}
			}
			else
			{
				if (InputTools.Phase_is_Ended(t))
				{
					if (Physics.Raycast(ray, out hit, 100))
					{
						GameObject released_object;
						released_object = hit.collider.gameObject;
						if (released_object == InputTools.m_down_button)
						{
							Button_Up(released_object);
						}
						else
						{
							// Releasing over another object cancels the pressed one, which is null
							// if the press hit nothing.
							Button_Cancel(InputTools.m_down_button);
						}
					}
				}
				else
				{
					if (Physics.Raycast(ray, out hit, 100))
					{
						GameObject touched_object;
						touched_object = hit.collider.gameObject;
						if (touched_object != InputTools.m_down_button)
						{
							// The flag makes dragging off the button cancel it only once.
							if (!InputTools.m_original_button_cancelled)
							{
								Button_Cancel(InputTools.m_down_button);
							}
						}
						else
						{
							// Returning to the pressed button after a cancel presses it again.
							if (InputTools.m_original_button_cancelled)
							{
								Button_Down(touched_object);
							}
						}
					}
				}
			}
		}
	}

	public virtual void Button_Down(GameObject touched_object)
	{
		InputTools.m_original_button_cancelled = false;
	}

	public virtual void Button_Up(GameObject touched_object)
	{
		// The press state is cleared before the chosen action runs.
		Button_Cancel(touched_object);
		if (touched_object == OBJ_B_BACK_TO_MAIN)
		{
			State.Reset_Static_Vars();
			Application.LoadLevel(State.this_game);
		}
		else if (touched_object == OBJ_B_PLAY_AGAIN)
		{
			State.Reset_Static_Vars();
			Application.LoadLevel("TikiRiver");
		}
		else if (touched_object == OBJ_AD_SPACE)
		{
			Application.OpenURL("http://itunes.apple.com/us/app/pin-the-donkey/id336983387?mt=8");
		}
	}

	public virtual void Button_Cancel(GameObject touched_object)
	{
		InputTools.m_original_button_cancelled = true;
	}

	public virtual void Main()
	{
	}
}

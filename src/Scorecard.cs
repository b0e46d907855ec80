/*
 * Keeps a ten-frame bowling scorecard. Set_Score records each ball, adds the new pins times a
 * multiplier to a running total, and refreshes the text meshes. Frame and ball positions come from
 * TBState's shared frame_index and ball_number_this_frame, which must already describe the ball
 * just thrown. A second strip of small slots mirrors the card: Set_3_Frame_Display copies the
 * current frame into one slot, and Set_3_Frame_Pos_And_Active scrolls the slots before a new frame
 * or shifts the strip for the tenth. Per-ball counts are mostly cumulative within a frame, so
 * marks and pins added are worked out from differences.
 */
using UnityEngine;
using System;
using UnityScript.Lang;
using Boo.Lang;
 
[Serializable]
public class Scorecard : MonoBehaviour
{
	public TextMesh[] A_TEXT_FRAME_MAIN_SCORES;
	public TextMesh[] A_TEXT_FRAME_BALL_1_SCORES;
	public TextMesh[] A_TEXT_FRAME_BALL_2_SCORES;
	public TextMesh TEXT_10TH_FRAME_BALL_3;
	public TextMesh TEXT_TOTAL_SCORE;
	public TextMesh TEXT_PLAYER;
	/// <summary>
	/// Per-frame counts after the first and second ball; in frames 1 to 9 the second value is the
	/// frame's cumulative pins, not that ball's pins alone.
	/// </summary>
	private int[] a_frame_results_ball_1;
	private int[] a_frame_results_ball_2;
	/// <summary>
	/// Count for the tenth frame's third ball, read by Tenth_Frame_Display to choose its mark.
	/// </summary>
	private int tenth_frame_ball_3;
	/// <summary>
	/// Running total as it stood after the latest ball of each frame.
	/// </summary>
	private int[] a_frame_results_totals;
	private int m_total_score;
	public TextMesh[] A_TEXT_3F_MAIN_SCORES;
	public TextMesh[] A_TEXT_3F_BALL_1_SCORES;
	public TextMesh[] A_TEXT_3F_BALL_2_SCORES;
	public TextMesh TEXT_3F_10TH_FRAME_BALL_3;
	public GameObject OBJ_3F_DISPLAY_PARENT;
	/// <summary>
	/// Local x of the small strip, captured in Start and used as the base for the tenth-frame
	/// shift.
	/// </summary>
	private float ACTIVE_1_TO_9_POSITION_X;
	public GameObject OBJ_3F_3RD_FRAME;
	public GameObject OBJ_3F_10th_FRAME;
	
	/// <summary>
	/// One entry per frame, indexed by TBState.frame_index from 0 to 9.
	/// </summary>
	public Scorecard()
	{
		a_frame_results_ball_1 = new int[10];
		a_frame_results_ball_2 = new int[10];
		a_frame_results_totals = new int[10];
	}
	
	public virtual void Start()
	{
		// The ball-1 and ball-2 arrays are indexed with the same i, so they must be at least as
		// long as the main-score array.
		for ( int i = 0; i < A_TEXT_FRAME_MAIN_SCORES.Length; i++ )
		{
			// A render queue of 10000 puts these text materials after lower queues, so they draw
			// on top.
			A_TEXT_FRAME_MAIN_SCORES[i].gameObject.renderer.material.renderQueue = 10000;
			A_TEXT_FRAME_MAIN_SCORES[i].text = string.Empty;
			
			A_TEXT_FRAME_BALL_1_SCORES[i].gameObject.renderer.material.renderQueue = 10000;
			A_TEXT_FRAME_BALL_1_SCORES[i].text = string.Empty;
			
			A_TEXT_FRAME_BALL_2_SCORES[i].gameObject.renderer.material.renderQueue = 10000;
			A_TEXT_FRAME_BALL_2_SCORES[i].text = string.Empty;
			
			TEXT_10TH_FRAME_BALL_3.gameObject.renderer.material.renderQueue = 10000;
			TEXT_10TH_FRAME_BALL_3.text = string.Empty;
		}
		
		for ( int i = 0; i < A_TEXT_3F_MAIN_SCORES.Length; i++ )
		{
			A_TEXT_3F_MAIN_SCORES[i].gameObject.renderer.material.renderQueue = 10000;
			A_TEXT_3F_MAIN_SCORES[i].text = string.Empty;
			
			A_TEXT_3F_BALL_1_SCORES[i].gameObject.renderer.material.renderQueue = 10000;
			A_TEXT_3F_BALL_1_SCORES[i].text = string.Empty;
			
			A_TEXT_3F_BALL_2_SCORES[i].gameObject.renderer.material.renderQueue = 10000;
			A_TEXT_3F_BALL_2_SCORES[i].text = string.Empty;
			
			TEXT_3F_10TH_FRAME_BALL_3.gameObject.renderer.material.renderQueue = 10000;
			TEXT_3F_10TH_FRAME_BALL_3.text = string.Empty;
			
			// Set_3_Frame_Pos_And_Active adds 0.27 to this base x for the tenth frame.
			ACTIVE_1_TO_9_POSITION_X = OBJ_3F_DISPLAY_PARENT.transform.localPosition.x;
		}
	}
	
	public virtual void Set_Score(int score, int multiplier, string one_ball_ago_result)
	{
		// On a first ball, the raw count is both the frame's ball-1 value and the pins added; for
		// example, 7 pins at multiplier 2 adds 14.
		if ( TBState.ball_number_this_frame == 1 )
		{
			a_frame_results_ball_1[TBState.frame_index] = score;
			m_total_score += ( score * multiplier );
		}
		else if (TBState.frame_index != 9)
		{
			// In frames with index 0 to 8, ball 2 is cumulative, so 7 then 9 adds (9 − 7) ×
			// multiplier.
			if ( TBState.ball_number_this_frame == 2 )
			{
				a_frame_results_ball_2[TBState.frame_index] = score;
				m_total_score += ( score - a_frame_results_ball_1[TBState.frame_index] ) * multiplier;
			}
		}
		else if ( TBState.ball_number_this_frame == 2 )
		{
			a_frame_results_ball_2[TBState.frame_index] = score;
			
			// In the tenth frame after a strike, ball 2 is counted on its own and added whole;
			// otherwise it is cumulative like earlier frames.
			if (one_ball_ago_result == "Strike")
			{
				m_total_score += ( score ) * multiplier;
			}
			else
			{
				m_total_score += ( score - a_frame_results_ball_1[TBState.frame_index] ) * multiplier;
			}
		}
		else if ( TBState.ball_number_this_frame == 3 )
		{
			tenth_frame_ball_3 = score;
			
			// After a strike or spare, ball 3 is added whole; otherwise it is cumulative with ball
			// 2, so a strike, then 4, then a ball-3 count of 9 adds 5.
			if ( one_ball_ago_result == "Strike" || one_ball_ago_result == "Spare" )
			{
				m_total_score += score * multiplier;
			}
			else
			{
				m_total_score += ( score - a_frame_results_ball_2[TBState.frame_index] ) * multiplier;
			}
		}
		
		// The stored total and both displays are refreshed after every ball, whichever branch ran.
		a_frame_results_totals[TBState.frame_index] = m_total_score;
		Set_All_Score_Display();
		Set_Score_Total_Displays();
	}
	
	public virtual void OnEnable()
	{
		// Re-enables the whole small strip, part of which Set_3_Frame_Pos_And_Active deactivates
		// in the tenth frame.
		OBJ_3F_DISPLAY_PARENT.SetActiveRecursively(true);
	}
	
	public virtual int Get_Total_Score()
	{
		return m_total_score;
	}
	
	/// <summary>
	/// In the tenth frame, hides the parent of the first slot's text and moves the strip right by
	/// 0.27. From frame index 3 on, it moves every slot's text one place left and clears the last
	/// slot, freeing it for the new frame.
	/// </summary>
	public virtual void Set_3_Frame_Pos_And_Active()
	{
		if (TBState.frame_index == 9)
		{
			A_TEXT_3F_MAIN_SCORES[0].transform.parent.gameObject.SetActiveRecursively(false);
			UnityEngine.Vector3 local_pos = OBJ_3F_DISPLAY_PARENT.transform.localPosition;
			local_pos.x = ACTIVE_1_TO_9_POSITION_X + 0.27f;
			OBJ_3F_DISPLAY_PARENT.transform.localPosition = local_pos;
		}
		else if ( TBState.frame_index >= 3 )
		{
			A_TEXT_3F_MAIN_SCORES[0].text = A_TEXT_3F_MAIN_SCORES[1].text;
			A_TEXT_3F_MAIN_SCORES[1].text = A_TEXT_3F_MAIN_SCORES[2].text;
			A_TEXT_3F_MAIN_SCORES[2].text = string.Empty;
			
			A_TEXT_3F_BALL_1_SCORES[0].text = A_TEXT_3F_BALL_1_SCORES[1].text;
			A_TEXT_3F_BALL_1_SCORES[1].text = A_TEXT_3F_BALL_1_SCORES[2].text;
			A_TEXT_3F_BALL_1_SCORES[2].text = string.Empty;
			
			A_TEXT_3F_BALL_2_SCORES[0].text = A_TEXT_3F_BALL_2_SCORES[1].text;
			A_TEXT_3F_BALL_2_SCORES[1].text = A_TEXT_3F_BALL_2_SCORES[2].text;
			A_TEXT_3F_BALL_2_SCORES[2].text = string.Empty;
		}
	}
	
	public virtual void Set_3_Frame_Display()
	{
		// Frames 0 and 1 keep their own slot, frames 2 to 8 use slot 2, and the tenth uses slot 3;
		// for example, frame index 5 writes slot 2, so the small arrays need a fourth entry.
		int small_display_index = TBState.frame_index;
		if ( small_display_index == 9 )
		{
			small_display_index = 3;
			// The tenth frame also mirrors its third-ball mark into the small strip.
			TEXT_3F_10TH_FRAME_BALL_3.text = TEXT_10TH_FRAME_BALL_3.text;
		}
		else if ( small_display_index > 1 )
		{
			small_display_index = 2;
		}
		A_TEXT_3F_MAIN_SCORES[small_display_index].text = A_TEXT_FRAME_MAIN_SCORES[TBState.frame_index].text;
		A_TEXT_3F_BALL_1_SCORES[small_display_index].text = A_TEXT_FRAME_BALL_1_SCORES[TBState.frame_index].text;
		A_TEXT_3F_BALL_2_SCORES[small_display_index].text = A_TEXT_FRAME_BALL_2_SCORES[TBState.frame_index].text;
	}
	
	public virtual void Set_All_Score_Display()
	{
		// Redraws every frame up to the current one from the stored counts. On reaching index 9,
		// it hands over to Tenth_Frame_Display and returns, and that method then refreshes the
		// small strip.
		for ( int n = 0; n <= TBState.frame_index; n++ )
		{
			int i = a_frame_results_ball_1[n];
			
			if ( n == 9 )
			{
				Tenth_Frame_Display();
				return;
			}
			else if ( i == 10 )
			{
				// A strike shows X in the second-ball slot and leaves the first-ball slot as it
				// was.
				A_TEXT_FRAME_BALL_2_SCORES[n].text = "X";
			}
			else
			{
				if ( i == 0 )
				{
					A_TEXT_FRAME_BALL_1_SCORES[n].text = "-";
				}
				else
				{
					A_TEXT_FRAME_BALL_1_SCORES[n].text = i + string.Empty;
				}
				// The second mark is drawn only for past frames, or once the current frame's
				// second ball is in, so after a first ball the second slot stays untouched.
				if ( (n != TBState.frame_index) || (TBState.ball_number_this_frame == 2) )
				{
					int j = a_frame_results_ball_2[n];
					// With cumulative counts, 10 is a spare, an equal count is a miss, and
					// otherwise the difference is shown; for example, 6 then 9 shows 3.
					if ( j == 10 )
					{
						A_TEXT_FRAME_BALL_2_SCORES[n].text = "/";
					}
					else if ( j == i )
					{
						A_TEXT_FRAME_BALL_2_SCORES[n].text = "-";
					}
					else
					{
						A_TEXT_FRAME_BALL_2_SCORES[n].text = (j - i) + string.Empty;
					}
				}
			}
		}
		
		Set_3_Frame_Display();
	}
	
	public virtual void Tenth_Frame_Display()
	{
		// Only the mark for the current ball is written, using cumulative counts except after a 10
		// on the ball before, which restarts the count.
		int ball_number = TBState.ball_number_this_frame;
		int tenth_frame_ball_1 = a_frame_results_ball_1[9];
		int tenth_frame_ball_2 = a_frame_results_ball_2[9];
		
		if ( ball_number == 3 )
		{
			// A third-ball 10 shows X after a ball-2 10, and / otherwise.
			if ( tenth_frame_ball_3 == 10 )
			{
				if ( tenth_frame_ball_2 == 10 )
				{
					TEXT_10TH_FRAME_BALL_3.text = "X";
				}
				else
				{
					TEXT_10TH_FRAME_BALL_3.text = "/";
				}
			}
			else if ( tenth_frame_ball_2 == 10 )
			{
				// After a ball-2 10, the third ball shows its own count; for example, 6 shows 6.
				TEXT_10TH_FRAME_BALL_3.text = tenth_frame_ball_3 + string.Empty;
			}
			else if ( tenth_frame_ball_3 == tenth_frame_ball_2 )
			{
				TEXT_10TH_FRAME_BALL_3.text = "-";
			}
			else
			{
				TEXT_10TH_FRAME_BALL_3.text = (tenth_frame_ball_3 - tenth_frame_ball_2) + string.Empty;
			}
		}
		else if ( ball_number == 2 )
		{
			// A ball-2 10 shows X after a strike and / otherwise; after a first-ball strike, a
			// lower count is shown as is.
			if ( tenth_frame_ball_2 == 10 )
			{
				if ( tenth_frame_ball_1 == 10 )
				{
					A_TEXT_FRAME_BALL_2_SCORES[9].text = "X";
				}
				else
				{
					A_TEXT_FRAME_BALL_2_SCORES[9].text = "/";
				}
			}
			else if ( tenth_frame_ball_1 == 10 )
			{
				A_TEXT_FRAME_BALL_2_SCORES[9].text = tenth_frame_ball_2 + string.Empty;
			}
			else if ( tenth_frame_ball_2 == tenth_frame_ball_1 )
			{
				A_TEXT_FRAME_BALL_2_SCORES[9].text = "-";
			}
			else
			{
				A_TEXT_FRAME_BALL_2_SCORES[9].text = (tenth_frame_ball_2 - tenth_frame_ball_1) + string.Empty;
			}
			
		}
		else if ( ball_number == 1 )
		{
			if ( tenth_frame_ball_1 == 10 )
			{
				A_TEXT_FRAME_BALL_1_SCORES[9].text = "X";
			}
			else
			{
				A_TEXT_FRAME_BALL_1_SCORES[9].text = tenth_frame_ball_1 + string.Empty;
			}
		}
		
		Set_3_Frame_Display();
	}
	
	public virtual void Set_Score_Total_Displays()
	{
		// Only the current frame's total text is written; earlier frames keep the totals shown
		// while they were current.
		A_TEXT_FRAME_MAIN_SCORES[TBState.frame_index].text = m_total_score.ToString();
		
		Set_3_Frame_Display();
	}
} // @class

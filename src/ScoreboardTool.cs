/*
 * Keeps a high-score table in PlayerPrefs, keyed by SCORE_KEY_PREFIX plus slot index, and writes
 * it into two text meshes. New_Score reloads the table, inserts a qualifying score and saves.
 * Display_Scoreboard calls New_Score(0) only to reload before drawing. Start must run first when
 * LOWER_IS_BETTER is set, since it sets the sign that flips every comparison.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class ScoreboardTool : MonoBehaviour {

	// ==============================================================================
	public string SCORE_KEY_PREFIX;

	public float[] a_scores;

	public bool TRUNCATE_POSITIONS = false;

	public TextMesh TEXT_RANK_NUMBERS;
	public TextMesh TEXT_SCORE_VALUES;

	public bool LOWER_IS_BETTER = false;
	private int m_positive_or_negative = 1;

	public bool USE_1ST_2ND_3RD = false;
	/// <summary>
	/// Holds ten labels, so USE_1ST_2ND_3RD needs at most ten slots.
	/// </summary>
	private string[] A_1ST_2ND_3RD = new string[]{"1st", "2nd", "3rd", "4th", "5th", "6th", "7th", "8th", "9th", "10th"};

	// ========================================================================
	public void Start () {
		if (LOWER_IS_BETTER == true) {
			m_positive_or_negative = -1;
		}
	}

	public void New_Score (float new_score) {

		for (int i=0; i<a_scores.Length; i++) {
			a_scores[i] = GenTools.Get_Pref(SCORE_KEY_PREFIX + i, 0f);
		}

		// Zero never enters the table, since 0 marks an empty slot.
		if (new_score == 0) {return;}

		float leader_score = a_scores[a_scores.Length - 1] * m_positive_or_negative;

		// A stored 0 is an empty slot, which any score fills, also when lower is better.
		bool true_if_a_winner = a_scores[a_scores.Length - 1] == 0 || (new_score * m_positive_or_negative) > leader_score;
		int first_winning_key = 0;

		if (true_if_a_winner) {
			for (int i=0; i<a_scores.Length; i++) {
				if(a_scores[i] == 0 || (new_score * m_positive_or_negative) > (a_scores[i] * m_positive_or_negative)) {
					first_winning_key = i;
					break;
				}
			}

			float score_replace;
			// Example: [50, 30, 10] with 40 gives first_winning_key 1. Each slot takes the carried
			// score and passes its old one down, giving [50, 40, 30] with 10 dropped.
			for (int i = first_winning_key; i<a_scores.Length; i++) {
				score_replace = a_scores[i];
				a_scores[i] = new_score;
				new_score = score_replace;
			}

			for (int i=0; i<a_scores.Length; i++){
				PlayerPrefs.SetFloat(SCORE_KEY_PREFIX + i, a_scores[i]);
			}
		}
	}

	public IEnumerator Display_Scoreboard () {
		
		yield return new WaitForSeconds(0.01f);
		New_Score(0);
		TEXT_RANK_NUMBERS.text 		= string.Empty;
		TEXT_SCORE_VALUES.text 		= string.Empty;
		int c = 0;

		while (c < a_scores.Length) {
			if(USE_1ST_2ND_3RD) TEXT_RANK_NUMBERS.text += A_1ST_2ND_3RD[c]+ "\n";
			else TEXT_RANK_NUMBERS.text += (c + 1) + ".\n";

			if (TRUNCATE_POSITIONS) {
				TEXT_SCORE_VALUES.text +=  GenTools.Truncate_Number_Two_Digits(a_scores[c]) + "\n";
			} else {
				// The cast drops any fraction before commas are added.
				TEXT_SCORE_VALUES.text +=  GenTools.Add_Commas_To_Number((int)a_scores[c]) + "\n";
			}
			c ++;
		}

	}

	// =========================================================================
    public void Main () {}

// =========================================================================
}

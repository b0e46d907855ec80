/*
 * Static helpers for PlayerPrefs reads with defaults, number formatting, device generation and
 * merged touch and mouse input. InputTools keeps shared static state: Get_Touch_Count sets
 * is_using_mouse, and the phase and position helpers read it, so it must be called first each
 * frame.
 */
using UnityEngine;
using System;
using Object = System.Object;
using UnityScript.Lang;
using Boo.Lang;
using Int32 = System.Int32;
using String = System.String;

[Serializable]
public class EPTools : MonoBehaviour
{
	public static void Show_Admob_Ad(Object admob_id_string)
	{
		if (!TBState.testing_in_editor)
		{
		}
	}

	public static void Buy_In_App_Purchace()
	{
	}
}

[Serializable]
public class GenTools : MonoBehaviour
{
	public static int Get_Pref(string key, int default_value)
	{
		// Returns the default only when the key is absent; otherwise the value is read with the
		// getter matching the overload's type.
		return (PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) : default_value);
	}

	public static float Get_Pref(string key, float default_value)
	{
		return (PlayerPrefs.HasKey(key) ? PlayerPrefs.GetFloat(key) : default_value);
	}

	public static string Get_Pref(string key, string default_value)
	{
		return (PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key) : default_value);
	}

	/// <summary>
	/// Inserts a comma every three digits from the right; commas_added counts commas already added.
	/// Example: 1234567 gives 1,234,567.
	/// </summary>
	public static string Add_Commas_To_Number(int amount)
	{
		string text = amount.ToString();
		int digit_count = text.Length;
		int digits_before_comma = 3;
		int commas_added = 0;
		while (digit_count > digits_before_comma)
		{
			// The tail grows by three digits plus the commas already inserted. For 1234567, pass
			// one uses 3 and gives 1234,567; pass two uses 6 and gives 1,234,567.
			int tail_length = digits_before_comma + commas_added;
			text = text.Substring(0, text.Length - tail_length) + "," + text.Substring(text.Length - tail_length, tail_length);
			digits_before_comma += 3;
			commas_added++;
		}
		return text;
	}

	/// <summary>
	/// Keeps two decimals by truncating, not rounding. Examples: 12.345 gives 12.34, 0.5 gives .50,
	/// 0.05 gives .05.
	/// </summary>
	public static string Truncate_Number_Two_Digits(float amount)
	{
		string result;
		// Negative input and NaN both fail this test and return "ERROR".
		if (!(amount >= 0f))
		{
			Debug.Log("HEY MAN NEGATIVE NUMBERS NOT SETUP YET");
			result = "ERROR";
		}
		else
		{
			// The cast drops the fraction, giving truncation: 12.345 becomes 1234 hundredths.
			int hundredths = (int)(amount * 100f);
			string text = hundredths.ToString();
			result = ((hundredths >= 100) ? (text.Substring(0, text.Length - 2) + "." + text.Substring(text.Length - 2, 2)) : ((hundredths >= 10) ? ("." + text) : (".0" + text)));
		}
		return result;
	}

	public static int Get_Device_Generation()
	{
		iPhoneGeneration generation = iPhoneSettings.generation;
		int result;
		// Returns 3 for the 3GS or third-generation iPod touch, 2 for the second-generation iPod
		// touch, 0 for Unknown and 1 for anything else.
		if (generation == iPhoneGeneration.iPhone3GS || generation == iPhoneGeneration.iPodTouch3Gen)
		{
			result = 3;
		}
		else if (iPhoneSettings.generation == iPhoneGeneration.iPodTouch2Gen)
		{
			result = 2;
		}
		else
		{
			result = ((iPhoneSettings.generation.ToString() != "Unknown") ? 1 : 0);
		}
		return result;
	}
}

[Serializable]
public class InputTools : MonoBehaviour
{
	public static GameObject m_down_button;

	public static bool m_original_button_cancelled;

	public static bool is_using_mouse;

	public static int Get_Touch_Count()
	{
		int result;
		// Real touches take priority. A mouse button held, pressed or released this frame counts
		// as a single touch and switches the helpers to mouse mode.
		if (Input.touchCount > 0)
		{
			is_using_mouse = false;
			result = Input.touchCount;
		}
		else
		{
			if (Input.GetMouseButton(0) || Input.GetMouseButtonDown(0) || Input.GetMouseButtonUp(0))
			{
				is_using_mouse = true;
				result = 1;
			}
			else
			{
				result = 0;
			}
		}
		return result;
	}

	public static bool Phase_is_Began(Touch touch)
	{
		// In mouse mode the touch argument is ignored, and the press or release is read from
		// button 0 for this frame.
		return ((!is_using_mouse) ? (touch.phase == TouchPhase.Began) : Input.GetMouseButtonDown(0));
	}

	public static bool Phase_is_Ended(Touch touch)
	{
		return ((!is_using_mouse) ? (touch.phase == TouchPhase.Ended) : Input.GetMouseButtonUp(0));
	}

	public static Vector2 Get_Position(Touch touch)
	{
		return ((!is_using_mouse) ? touch.position : new Vector2(Input.mousePosition.x, Input.mousePosition.y));
	}
}

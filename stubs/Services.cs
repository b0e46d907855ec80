// Stand-in for the game engine's services: time, screen, input, raycasts, saved prefs, level
// loading, logging, downloads and the device settings. The host (example/) feeds input and levels.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>One game clock: a fixed step a frame.</summary>
	public static class Time
	{
		public static float time { get { return Engine.m_frame * Engine.STEP; } }
		public static float deltaTime { get { return Engine.STEP; } }
		public static float realtimeSinceStartup { get { return time; } }
	}

	public static class Screen
	{
		public static int width = 480;
		public static int height = 320;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>The touches that the host sets for the frame; no mouse is used.</summary>
	public static class Input
	{
		public static List<Touch> touches = new List<Touch>();

		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static bool GetMouseButton(int button) { return false; }
		public static bool GetMouseButtonDown(int button) { return false; }
		public static bool GetMouseButtonUp(int button) { return false; }
	}

	public static class Physics
	{
		/// <summary>The object that the host says is under the finger.</summary>
		public static GameObject under_finger;

		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = default(RaycastHit);
			if (under_finger == null || !under_finger.active || under_finger.collider == null) return false;
			hit.collider = under_finger.collider;
			return true;
		}
	}

	/// <summary>Kept in the file that the host names (none: kept for the run only).</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> m_values = new Dictionary<string, object>();
		static string m_file;

		public static string file
		{
			set
			{
				m_file = value;
				m_values.Clear();
				if (value == null || !File.Exists(value)) return;
				foreach (string line in File.ReadAllLines(value))
				{
					string[] parts = line.Split('\t');
					if (parts.Length != 3) continue;
					m_values[parts[0]] = parts[1] == "i" ? int.Parse(parts[2], CultureInfo.InvariantCulture)
						: parts[1] == "f" ? float.Parse(parts[2], CultureInfo.InvariantCulture) : (object)parts[2];
				}
			}
		}

		static void Set(string key, object value)
		{
			m_values[key] = value;
			if (m_file == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in m_values)
			{
				string type = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
				lines.Add(pair.Key + "\t" + type + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
			}
			File.WriteAllLines(m_file, lines);
		}

		public static bool HasKey(string key) { return m_values.ContainsKey(key); }
		public static int GetInt(string key) { return m_values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static float GetFloat(string key) { return m_values.TryGetValue(key, out object v) && v is float f ? f : 0f; }
		public static string GetString(string key) { return m_values.TryGetValue(key, out object v) && v is string s ? s : string.Empty; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
	}

	public static class Application
	{
		/// <summary>The level goes at the end of the frame and the host builds the named one.</summary>
		public static void LoadLevel(string name) { Engine.m_level_to_load = name; }

		public static void OpenURL(string url) { Engine.Print("open: " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print("log: " + message); }
	}

	/// <summary>A real download: HttpClient for http and https, a file read for file://.</summary>
	public class WWW
	{
		static readonly HttpClient m_client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		readonly Task m_task;
		byte[] m_bytes = new byte[0];

		public WWW(string url) { m_task = Task.Run(() => Fetch(url)); }

		void Fetch(string url)
		{
			try
			{
				Uri uri = new Uri(url);
				m_bytes = uri.IsFile ? File.ReadAllBytes(uri.LocalPath) : m_client.GetByteArrayAsync(uri).GetAwaiter().GetResult();
			}
			catch (Exception)
			{
			}
		}

		internal void Wait() { m_task.Wait(); }

		public string text { get { Wait(); return System.Text.Encoding.UTF8.GetString(m_bytes); } }

		/// <summary>The size comes from the PNG header.</summary>
		public void LoadImageIntoTexture(Texture2D texture)
		{
			Wait();
			byte[] b = m_bytes;
			if (b.Length < 24 || b[1] != 'P' || b[2] != 'N' || b[3] != 'G') return;
			texture.width = (b[16] << 24) | (b[17] << 16) | (b[18] << 8) | b[19];
			texture.height = (b[20] << 24) | (b[21] << 16) | (b[22] << 8) | b[23];
		}
	}

	public static class iPhoneKeyboard
	{
		public static bool autorotateToPortrait = true;
		public static bool autorotateToPortraitUpsideDown = true;
		public static bool autorotateToLandscapeRight = true;
		public static bool autorotateToLandscapeLeft = true;
	}

	public enum iPhoneGeneration { Unknown, iPhone, iPhone3GS, iPodTouch2Gen, iPodTouch3Gen }

	public static class iPhoneSettings
	{
		/// <summary>A device value that the host may set.</summary>
		public static iPhoneGeneration generation = iPhoneGeneration.Unknown;
	}
}

// Stand-in for the game engine's components and assets (renderers, materials, text, colliders,
// rigidbodies, camera, audio, animation, particles): they keep their state and draw nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}

	public enum TextureFormat { ARGB32 }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { this.width = width; this.height = height; }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public int renderQueue;
	}

	public class Font : Object
	{
		public Material material = new Material();
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class Rigidbody : Component
	{
		/// <summary>Moved by velocity * step each frame (Engine); no gravity is applied.</summary>
		public Vector3 velocity;
		public bool useGravity = true;

		/// <summary>A force over one step on a mass of 1.</summary>
		public void AddForce(Vector3 force) { velocity += force * Engine.STEP; }

		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }

		public void MovePosition(Vector3 position) { transform.position = position; }
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public GameObject gameObject;
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public class Camera : Behaviour
	{
		/// <summary>The level's camera: the first on an active object.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.m_objects)
				{
					Camera c = go.GetComponent<Camera>();
					if (go.active && c != null) return c;
				}
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 position) { return new Ray(); }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;
		public bool isPlaying { get; private set; }

		public void PlayOneShot(AudioClip one_shot) { Engine.Print("sound: " + one_shot.name); }

		public void Play()
		{
			isPlaying = true;
			Engine.Print("sound: " + (clip != null ? clip.name : name));
		}

		public void Stop() { isPlaying = false; }
	}

	public enum WrapMode { Once, Loop }

	public enum QueueMode { CompleteOthers }

	public class AnimationState
	{
		public WrapMode wrapMode;
		public float length;
	}

	/// <summary>Clips by name; Play and CrossFade switch at once, a queued clip follows the current one's length.</summary>
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> m_states = new Dictionary<string, AnimationState>();
		string m_playing, m_queued;
		float m_queued_at;

		public WrapMode wrapMode;

		public AnimationState this[string clip] { get { return m_states.TryGetValue(clip, out AnimationState s) ? s : null; } }

		/// <summary>Gives the object a clip (the level's art).</summary>
		public void AddClip(string clip, float length) { m_states[clip] = new AnimationState { length = length }; }

		public bool Play(string clip)
		{
			m_playing = clip;
			m_queued = null;
			return true;
		}

		public void CrossFade(string clip) { Play(clip); }

		public void PlayQueued(string clip, QueueMode mode)
		{
			m_queued = clip;
			m_queued_at = Time.time + (m_playing != null && this[m_playing] != null ? this[m_playing].length : 0);
		}

		public bool IsPlaying(string clip)
		{
			if (m_queued != null && Time.time >= m_queued_at) { m_playing = m_queued; m_queued = null; }
			return m_playing == clip;
		}
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}
}

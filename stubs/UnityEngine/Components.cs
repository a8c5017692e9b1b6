// Stand-in for the Unity engine: cameras, renderers, text, sound and animation, kept as data.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	// One plain orthographic mapping around the camera's position.
	public class Camera : Behaviour
	{
		public float orthographicSize = 1f;
		float UnitsPerPixel { get { return 2f * orthographicSize / Screen.height; } }
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			// This stub always maps orthographically and ignores the camera's rotation; Unity uses
			// the camera's real projection, perspective included, and its rotation.
			return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / UnitsPerPixel + Screen.width / 2f, (p.y - c.y) / UnitsPerPixel + Screen.height / 2f, p.z - c.z);
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		/// <summary>
		/// Only _MainTex keeps an offset in this stub; Unity stores one for any texture property.
		/// </summary>
		public void SetTextureOffset(string propertyName, Vector2 offset) { if (propertyName == "_MainTex") mainTextureOffset = offset; }
		internal Material Copy() { return (Material)MemberwiseClone(); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material ownMaterial;
		public Material material { get { return ownMaterial ?? (ownMaterial = new Material()); } set { ownMaterial = value; } }
		/// <summary>
		/// Visible here just means enabled and active; Unity's isVisible is true only while some
		/// camera renders the object.
		/// </summary>
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
		internal override void CopyFrom(Component original, Func<object, object> remap)
		{
			Renderer o = (Renderer)original;
			enabled = o.enabled;
			ownMaterial = o.ownMaterial == null ? null : o.ownMaterial.Copy();
		}
	}

	public class MeshRenderer : Renderer { }

	public class GUIText : Behaviour
	{
		public string text = "";
		Material ownMaterial;
		public Material material { get { return ownMaterial ?? (ownMaterial = new Material()); } set { ownMaterial = value; } }
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class AudioClip : Object
	{
		public float length;
	}

	// No sound output: a source is playing until its clip's length has passed, unless it loops.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1f;
		public bool loop;
		bool playing;
		float played;
		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; played = 0; }
		public void Stop() { playing = false; played = 0; }
		public void Pause() { playing = false; }
		internal void Advance()
		{
			if (!playing) return;
			played += 1f / 60f * pitch;
			if (!loop && (clip == null || played >= clip.length)) Stop();
		}
	}

	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public class AnimationClip : Object
	{
		public float length;
		public WrapMode wrapMode;
		internal List<AnimationEvent> events = new List<AnimationEvent>();
		public void AddEvent(AnimationEvent evt) { events.Add(evt); }
	}

	public class AnimationState
	{
		public AnimationClip clip;
		public string name;
		public float speed = 1f;
		public float time;
		public float weight;
		public bool enabled;
		public AnimationBlendMode blendMode;
		public WrapMode wrapMode;
		internal float eventsUpTo = -1f;
		public float length { get { return clip.length; } }
		public float normalizedTime { get { return length > 0 ? time / length : 0; } set { time = value * length; } }
		internal AnimationState Copy() { return (AnimationState)MemberwiseClone(); }
	}

	// Holds clips by name; a playing state advances by deltaTime x speed and sends its clip's events.
	public class Animation : Behaviour
	{
		List<AnimationState> states = new List<AnimationState>();
		public AnimationClip clip;

		public void AddClip(AnimationClip clip, string newName)
		{
			clip.name = newName;
			states.Add(new AnimationState { clip = clip, name = newName, wrapMode = clip.wrapMode });
			if (this.clip == null) this.clip = clip;
		}
		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }
		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }
		public bool Play() { return clip != null && Play(clip.name); }
		// Stops the others; a clip already playing goes on without rewinding.
		public bool Play(string name)
		{
			AnimationState state = this[name];
			if (state == null) return false;
			foreach (AnimationState s in states) if (s != state) { s.enabled = false; s.time = 0; }
			if (!state.enabled) { state.enabled = true; state.time = 0; state.eventsUpTo = -1f; state.weight = 1f; }
			return true;
		}
		public void Stop() { foreach (AnimationState s in states) { s.enabled = false; s.time = 0; } }

		internal void Advance(float dt)
		{
			foreach (AnimationState s in states.ToArray())
			{
				if (!s.enabled) continue;
				s.time += dt * s.speed;
				// PingPong wraps back to the start here like Loop; Unity plays it forward and then
				// back.
				bool loops = s.wrapMode == WrapMode.Loop || s.wrapMode == WrapMode.PingPong;
				if (loops && s.length > 0 && s.time >= s.length)
				{
					Fire(s, s.length);
					s.time %= s.length;
					s.eventsUpTo = -1f;
				}
				if (!loops && s.time >= s.length)
				{
					s.enabled = false;
					Fire(s, s.length);
					if (!s.enabled) s.time = 0;
				}
				else Fire(s, s.time);
				if (destroyed) return;
			}
		}
		void Fire(AnimationState s, float upTo)
		{
			foreach (AnimationEvent e in s.clip.events)
				if (e.time > s.eventsUpTo && e.time <= upTo) { s.eventsUpTo = e.time; gameObject.SendMessage(e.functionName, null, SendMessageOptions.DontRequireReceiver); }
			s.eventsUpTo = Math.Max(s.eventsUpTo, upTo);
		}
		internal override void CopyFrom(Component original, Func<object, object> remap)
		{
			base.CopyFrom(original, remap);
			states = ((Animation)original).states.ConvertAll(s => s.Copy());
		}
	}
}

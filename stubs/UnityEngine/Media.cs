// Stand-in for the game engine (it can't be had here): sound and animation clips played on simulated time.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop, mute;
		private bool playing, paused;
		private float end;

		public bool isPlaying { get { return playing && !paused && (loop || Time.time < end); } }

		private void Print(AudioClip c, float v, string what = "")
		{
			if (!mute && c != null) Console.WriteLine($"sound: {name} {c.name} vol {v:0.##}{what}");
		}

		public void Play()
		{
			playing = true; paused = false;
			end = Time.time + (clip == null ? 0 : clip.length);
			Print(clip, volume);
		}

		public void PlayOneShot(AudioClip c, float v = 1) { Print(c, v * volume); }
		public void Stop() { playing = false; }

		public void Pause()
		{
			if (!isPlaying) return;
			paused = true; end -= Time.time;
			Print(clip, volume, " paused");
		}

		public void UnPause()
		{
			if (!paused) return;
			paused = false; end += Time.time;
			Print(clip, volume, " resumed");
		}
	}

	public enum QueueMode { CompleteOthers, PlayNow }

	public class AnimationEvent
	{
		public float time;
		public string functionName;
		public int intParameter;
	}

	public class AnimationClip : Object
	{
		public float length = 1;
		public List<AnimationEvent> events = new List<AnimationEvent>();
		public void AddEvent(AnimationEvent e) { events.Add(e); }
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float time;
		public bool enabled;
		public float length { get { return clip.length; } }
	}

	public class Animation : Behaviour
	{
		private Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		private List<string> queue = new List<string>();

		/// <summary>
		/// An unknown name here makes and stores a fresh state with an empty one-second clip,
		/// unlike Unity, which returns null for a name it has no state for.
		/// </summary>
		public AnimationState this[string n]
		{
			get
			{
				if (!states.TryGetValue(n, out var s)) AddClip(new AnimationClip { name = n }, n);
				return states[n];
			}
		}

		public void AddClip(AnimationClip c, string n) { states[n] = new AnimationState { name = n, clip = c }; }

		public bool isPlaying { get { return states.Values.Any(s => s.enabled); } }

		public bool Play(string n)
		{
			Stop();
			this[n].enabled = true;
			return true;
		}

		/// <summary>
		/// Blend ignores weight and fade in this stub and just turns the state on, unlike Unity,
		/// which fades the state's weight over the fade time.
		/// </summary>
		public void Blend(string n, float weight = 1, float fade = 0.3f) { this[n].enabled = true; }

		public AnimationState PlayQueued(string n, QueueMode m = QueueMode.CompleteOthers)
		{
			if (m == QueueMode.PlayNow || !isPlaying) Play(n);
			else queue.Add(n);
			return this[n];
		}

		public void Stop()
		{
			queue.Clear();
			foreach (var s in states.Values) { s.enabled = false; s.time = 0; }
		}

		/// <summary>Moves the playing clips on, sending the events they pass.</summary>
		internal void Advance(float dt)
		{
			foreach (var s in states.Values.Where(s => s.enabled).ToList())
			{
				float t0 = s.time;
				s.time += dt;
				foreach (var e in s.clip.events)
					if (e.time >= t0 && e.time < s.time) SendMessage(e.functionName, e.intParameter);
				if (s.time >= s.length) { s.enabled = false; s.time = 0; }
			}
			if (!isPlaying && queue.Count > 0)
			{
				var n = queue[0];
				queue.RemoveAt(0);
				this[n].enabled = true;
			}
		}

		/// <summary>The names of the clips now playing.</summary>
		public IEnumerable<string> Playing() { return states.Values.Where(s => s.enabled).Select(s => s.name); }
	}
}

// Stand-in for the Unity engine: clips and audio that play on frame time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class AnimationClip : Object
	{
		public float length;
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float speed = 1;
		public float time;
		internal bool playing;
		public float normalizedTime { get { return time / clip.length; } }
	}

	public class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> states = new List<AnimationState>();

		public void AddClip(AnimationClip clip, string newName) { states.Add(new AnimationState { name = newName, clip = clip }); }
		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }
		public bool IsPlaying(string name) { AnimationState state = this[name]; return state != null && state.playing; }
		public bool isPlaying { get { return states.Exists(s => s.playing); } }
		public IEnumerator GetEnumerator() { return states.GetEnumerator(); }

		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null)
				return false;
			states.ForEach(s => s.playing = false);
			state.playing = true;
			state.time = 0;
			return true;
		}

		internal override void Step(float deltaTime)
		{
			foreach (AnimationState state in states.FindAll(s => s.playing))
			{
				state.time += deltaTime * state.speed;
				// Every clip here plays once, stopping and rewinding to 0 at its length; Unity
				// would instead loop a clip whose wrap mode is Loop.
				if (state.time >= state.clip.length)
				{
					state.playing = false;
					state.time = 0;
				}
			}
		}
	}

	public class AudioClip : Object
	{
		public float length;

		internal AudioClip(string file)
		{
			byte[] wav = File.ReadAllBytes(file);
			int chunk = 12;
			while (Encoding.ASCII.GetString(wav, chunk, 4) != "data")
				chunk += 8 + BitConverter.ToInt32(wav, chunk + 4);
			length = BitConverter.ToInt32(wav, chunk + 4) / (float)BitConverter.ToInt32(wav, 28);
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		float playedTime;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			playedTime = 0;
			isPlaying = clip != null;
		}

		internal override void Step(float deltaTime)
		{
			playedTime += deltaTime;
			if (isPlaying && playedTime >= clip.length)
				isPlaying = false;
		}
	}
}

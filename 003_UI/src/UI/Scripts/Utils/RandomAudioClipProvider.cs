/*
 * Returns a random clip from a fixed list; the int Random.Range excludes Count, so each clip can
 * be chosen and an empty list throws.
 */
using System.Collections.ObjectModel;
using UI.Scripts.Interfaces;
using UnityEngine;

namespace UI.Scripts.Utils
{
	public class RandomAudioClipProvider : IAudioClipProvider {
		private readonly ReadOnlyCollection<AudioClip> _clips;

		public RandomAudioClipProvider(ReadOnlyCollection<AudioClip> clips)
		{
			_clips = clips;
		}

		public AudioClip GetAudioClip() {
			return _clips[Random.Range(0, _clips.Count)];
		}
	}
}

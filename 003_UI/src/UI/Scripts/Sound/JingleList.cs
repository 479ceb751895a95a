/*
 * Caches one audio clip per jingle type and starts loading all of them whenever the component is
 * enabled or reset.
 */
using System;
using System.Collections.Generic;
using AssetBundles;
using UI.Scripts.Common.AssetBundle;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
namespace UI.Scripts.Sound
{
	public class JingleList : MonoBehaviour
	{
		private Dictionary<JingleType, AudioClip> _fileList = new Dictionary<JingleType, AudioClip>();
		public AudioClip GetAudioClip(JingleType filename)
		{
			_fileList.TryGetValue(filename, out var value);
			// Returns null for a type whose clip has not finished loading.
			return value;
		}
		private void OnEnable()
		{
			ResetJingleList();
		}
		public void ResetJingleList()
		{
			// Polls until the asset bundle manifest exists, acts on the first such tick only, and
			// stops polling if this object is destroyed first.
			Observable.Interval(TimeSpan.FromMilliseconds(0.016666666666666666)).TakeUntilDestroy(this).First((long _) => AssetBundleManager.HasManifest)
				.Subscribe(delegate
				{
					_fileList.Clear();
					Array values = Enum.GetValues(typeof(JingleType));
					foreach (JingleType id in values)
					{
						JingleLoader.Load((int)id).Subscribe(delegate(AudioClip audioClip)
						{
							_fileList.Add(id, audioClip);
						});
					}
				});
		}
	}
}

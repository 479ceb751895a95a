/*
 * Prepares one voice playback button: it holds the voice pattern's ID and label and loads its
 * audio clip as soon as it is constructed. The female variant is requested first; only if that
 * load errors is the male variant tried, and a second failure is only logged. Each successful load
 * stores the clip in Resource and pushes this object through LoadedAudioClipObservable.
 */
using AssetBundles;
using Program.Scripts.Domains.Character.VoicePattern;
using UI.Scripts.Interfaces.Common;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Common
{
	public class VoicePlaybackButtonViewModel : IVoicePlaybackButtonViewModel
	{
		private readonly string _characterGroupResourceID;
		private readonly VoicePattern _voicePattern;
		private AudioClip _loadedAudoClip;

		/// <summary>
		/// A plain Subject keeps no last value, so a view that subscribes after the load has
		/// finished gets no notification and must read Resource instead.
		/// </summary>
		private Subject<IVoicePlaybackButtonViewModel> _loadedAudioClipSubject =
			new Subject<IVoicePlaybackButtonViewModel>();

		public VoicePlaybackButtonViewModel(string characterGroupResourceID, VoicePattern voicePattern)
		{
			_characterGroupResourceID = characterGroupResourceID;
			_voicePattern = voicePattern;

			// 女性ボイスを読み込んで、読み込めなければ予備として男性ボイスを読み込む
			LoadVoiceAudioClip(true).Subscribe(audioClip =>
			{
				_loadedAudoClip = audioClip;
				_loadedAudioClipSubject.OnNext(this);
			}, errorWomanVoice =>
			{
				LoadVoiceAudioClip(false).Subscribe(audioClip =>
				{
					_loadedAudoClip = audioClip;
					_loadedAudioClipSubject.OnNext(this);
				}, errorManVoice =>
				{
					// The logged asset name is the male one, since this runs after both attempts
					// failed.
					var errorMessage = string.Format("ボイスのリソースが存在しません。AssetBundle = {0}, Asset = {1}",
						_voicePattern.GetAssetBundleName(characterGroupResourceID),
						_voicePattern.GetAssetName(characterGroupResourceID, false));
					Debug.LogError(errorMessage);
				});
			});
		}

		public IObservable<IVoicePlaybackButtonViewModel> LoadedAudioClipObservable
		{
			get { return _loadedAudioClipSubject; }
		}

		public uint VoiceID
		{
			get { return _voicePattern.ID; }
		}

		public AudioClip Resource
		{
			get { return _loadedAudoClip; }
		}

		public string VoiceName
		{
			get { return _voicePattern.ButtonText; }
		}

		private IObservable<AudioClip> LoadVoiceAudioClip(bool isWoman)
		{
			// For an unpublished pattern the stream completes with no value and no error, so
			// neither callback in the constructor runs, no male fallback is tried and Resource
			// stays null.
			if (!_voicePattern.IsPublishing()) return Observable.Empty<AudioClip>();

			var assetBundleName = _voicePattern.GetAssetBundleName(_characterGroupResourceID);
			var assetName = _voicePattern.GetAssetName(_characterGroupResourceID, isWoman);
			return AssetBundleManager.OnLoadAsset<AudioClip>(assetBundleName, assetName);
		}
	}
}

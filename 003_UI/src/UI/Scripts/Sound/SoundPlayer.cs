using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using AssetBundles;
using BattleStage.Scripts.Avatar;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Bgm;
using UnityEngine;
using UI.Scripts.Settings.Sound;
using UI.Scripts.UIEnum;
using UniRx;
using Utage;
using Vexe.Runtime.Extensions;
#if UNITY_EDITOR
using UnityEditor;
#endif

namespace UI.Scripts.Sound
{
	[SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1201:ElementsMustAppearInTheCorrectOrder", Justification = "Reviewed. Suppression is OK here.")]
	public class SoundPlayer : SingletonMonoBehaviour<SoundPlayer>
	{
		public SoundSetting SoundSetting;

		private static bool _created = false;
		public CommonSoundList CommonSoundList;

		/// <summary>
		/// CommonHitEffectSe
		/// </summary>
		private CommonHitEffectSoundList _commonHitEffectSoundList;
		public CommonHitEffectSoundList CommonHitEffectSoundList
		{
			get
			{
				if (_commonHitEffectSoundList == null)
				{
					_commonHitEffectSoundList = ScriptableObject.CreateInstance<CommonHitEffectSoundList>();
				}

				return _commonHitEffectSoundList;
			}
		}

		/// <summary>
		/// 外部からの操作を前提とする
		/// </summary>
		private bool isCommonHitEffectSoundListMapReadReq;

		[SerializeField]
		private CommonHItEffectSoundListString _commonHitEffectSoundListMap;

		public CommonHItEffectSoundListString CommonHitEffectSoundListMap
		{
			get
			{
				if (_commonHitEffectSoundListMap == null && isCommonHitEffectSoundListMapReadReq == false)
				{
					AssetBundleManager
						.OnLoadAssetWithError<CommonHItEffectSoundListString>(
							"hiteffectsoundlist",
							"CommonHItEffectSoundListString")
						.Subscribe(x => { _commonHitEffectSoundListMap = x; });

					isCommonHitEffectSoundListMapReadReq = true;
				}

				return _commonHitEffectSoundListMap;
			}
		}

		//JingleList
		private JingleList _jingleList;
		public JingleList JingleList
		{
			get
			{
				if (_jingleList == null)
				{
					_jingleList = GetComponent<JingleList>();
				}

				return _jingleList;
			}
		}

		/// <summary>
		/// タイトルからゲームに入った時のBGMを記憶
		/// </summary>
		public BgmData TitleBgmChache { get; set; }

		// サウンド管理クラス　これを雑中継せずに使う
		public SoundManager SoundManager
		{
			get
			{
				if (!_soundManager)
				{
					_soundManager = FindOrCreateSoundManager();
				}

				return _soundManager;
			}
		}

		private static SoundManager _soundManager;

		private SoundManager FindOrCreateSoundManager()
		{
			SoundManager soundManager = FindObjectOfType<SoundManager>();
			if (!soundManager)
			{
				soundManager = gameObject.AddComponent<SoundManager>();
			}

			return soundManager;
		}

		protected void Awake()
		{
			//	直接SceneからInstanceを使用するとこちらが生成されてしまいSingleton化する		
			if (!_created)
			{
				_created = true;
				DontDestroyOnLoad(this);
			}
			else
			{
				Destroy(gameObject);
			}
		}

		/// <summary>
		/// 現在再生中のBGM
		/// </summary>
		private BgmData _nowPlayingBgm;

		private void Update()
		{
			// null許容用
			if (_nowPlayingBgm == null || _nowPlayingBgm.LoopSetting == null)
			{
				return;
			}

			var playtime = BgmPlayTime;
			if (playtime is float.NaN)
			{
				return;
			}

			var loopSetting = _nowPlayingBgm.LoopSetting;

			if (loopSetting.IsIntoroLoop() == false)
			{
				return;
			}

			if (playtime >= loopSetting.LoopEndAt)
			{
				BgmPlayTime = loopSetting.LoopBeginAt;
			}
		}

		#region BGM

		/// <summary>
		/// Bgmの再生
		/// </summary>
		/// <param name="BgmId">BGMのAudioClip</param>
		/// <param name="parent"></param>
		public void PlayBgm(int BgmId, MonoBehaviour parent)
		{
			BgmSoundLoader.LoadPage(BgmId)
				.Subscribe(
					settingData =>
					{
						if (settingData == null)
						{
							return;
						}

						PlayBgm(settingData);
					})
				.AddTo(parent);
		}

		/// <summary>
		/// Bgmの再生
		/// </summary>
		/// <param name="bgm"></param>
		public void PlayBgm(BgmData bgm)
		{
			var audioClip = bgm?.AudioClip;
			if (audioClip == null)
			{
				return;
			}

			PlayBgmWithSetting(bgm);
		}

		private void PlayBgmWithSetting(BgmData bgm)
		{
			var audioClip = bgm.AudioClip;

			if (_nowPlayingBgm != null &&
				audioClip == _nowPlayingBgm.AudioClip &&
				SoundManager.IsPlayingBgm())
			{
				return;
			}

			if (bgm.LoopSetting == null)
			{
				return;
			}

			SoundManager.PlayBgm(audioClip, bgm.LoopSetting.IsIntoroLoop() == false);
			_nowPlayingBgm = bgm;
			BgmPlayTime = bgm.LoopSetting.IntroBeginAt;
		}

		/// <summary> BgmのAudioSourceから現在の再生位置を操作する </summary>
		private float BgmPlayTime
		{
			get
			{
				var source = SoundManager.GetBgmAudioSource();

				if (source == null)
				{
					return float.NaN;
				}

				if (_nowPlayingBgm != null && source.clip != _nowPlayingBgm.AudioClip)
				{
					return float.NaN;
				}

				return source.time;
			}

			set
			{
				var source = SoundManager.GetBgmAudioSource();

				if (source == null)
				{
					return;
				}

				if (_nowPlayingBgm != null && source.clip != _nowPlayingBgm.AudioClip)
				{
					return;
				}

				source.time = value;
			}
		}

		/// <summary>
		/// 強制Play
		/// audioClipがnullの場合は再生しない
		/// </summary>
		/// <param name="audioClip"></param>
		private void ForcedPlayBgm(AudioClip audioClip)
		{
			if (audioClip == null)
			{
				return;
			}

			var keepSetting = _nowPlayingBgm != null &&
				_nowPlayingBgm.AudioClip == audioClip &&
				_nowPlayingBgm.LoopSetting != null;
			SoundManager.PlayBgm(audioClip, !keepSetting || _nowPlayingBgm.LoopSetting.IsIntoroLoop() == false);

			if (keepSetting)
			{
				BgmPlayTime = _nowPlayingBgm.LoopSetting.IntroBeginAt;
				return;
			}

			_nowPlayingBgm =
				new BgmData(audioClip);
		}

		/// <summary>
		/// フィールドのBGM再生を再開する
		/// </summary>
		public void ResumeGameBgmFromADV()
		{
			ForcedPlayBgm(_nowPlayingBgm?.AudioClip);
		}
		#endregion
		#region　個別
		/// <summary>
		/// VoiceSeの再生
		/// </summary>
		public void PlayVoice(AudioClip audioClip)
		{
			PlayVoice(audioClip, string.Empty, false);
		}

		public void PlayVoice(AudioClip audioClip, string label = "", bool isLoop = false)
		{
			if (audioClip == null)
			{
				return;
			}

			SoundManager.PlayVoice(label, audioClip, isLoop);
		}

		public void StopVoice(string label = "")
		{
			SoundManager.StopVoice(label);
		}

		public void PlayBattleVoice(AudioClip audioClip, bool isEnemy, string label)
		{
			if (audioClip == null)
			{
				return;
			}

			SoundManager.PlayBattleVoice(audioClip, false, isEnemy, label);
		}

		public void PlayBattleNoticeVoice(AudioClip audioClip)
		{
			if (audioClip == null)
			{
				return;
			}

			SoundManager.PlayVoice("battleNotice", audioClip, false);
		}

		/// <summary>
		/// 設計書にFadeinとFadeoutの設計なし
		/// </summary>
		/// <param name="audioClip"></param>
		public void PlaySoundEffect(AudioClip audioClip)
		{
			if (audioClip == null)
			{
				return;
			}

			SoundManager.PlaySe(audioClip, string.Empty, SoundPlayMode.Add, false);
		}

		public void PlayJingle(JingleType jingleid)
		{
			var audioClip = this.JingleList.GetAudioClip(jingleid);
			if (audioClip == null)
			{
				return;
			}
			SoundManager.PlayJingle(audioClip, false);
		}

		public bool IsPlayJingle()
		{
			return SoundManager.IsPlayingJingle();
		}

		public void PlayCommonSound(CommonSoundType type)
		{
			if (type == CommonSoundType.None)
			{
				return;
			}

			if (CommonSoundList.GetAssetBundleKind(type) == CommonSeKind.Special)
			{
				CommonSESoundLoader.LoadSpecialSE(CommonSoundList.GetAssetBundleName(type)).Subscribe(PlayCommonSound);
				return;
			}

			CommonSESoundLoader.LoadCommonSE(CommonSoundList.GetAssetBundleName(type)).Subscribe(PlayCommonSound);
		}

		public void PlayCommonSound(SoundTypeCommon type)
		{
			if (type == SoundTypeCommon.None)
			{
				return;
			}

			CommonSESoundLoader.LoadCommonSE((int)type).Subscribe(PlayCommonSound);
		}

		public void PlayCommonSound(SoundTypeSpecial type)
		{
			if (type == SoundTypeSpecial.None)
			{
				return;
			}
			CommonSESoundLoader.LoadSpecialSE((int)type).Subscribe(PlayCommonSound);
		}

		private void PlayCommonSound(AudioClip audioClip)
		{
			if (audioClip == null)
			{
				return;
			}

			SoundManager.PlaySe(audioClip, "common", SoundPlayMode.Replay, false);
		}

		public void PlayHitEffectSound(string hitEffectName, int index)
		{
			var audioClip = CommonHitEffectSoundList.GetAudioClip(hitEffectName, index);

			if (audioClip == null)
			{
				return;
			}

			SoundManager.PlaySe(audioClip, string.Empty, SoundPlayMode.Add, false);
		}

		/// <summary>
		/// Bgmの停止を行う
		/// </summary>
		public void StopBgm()
		{
			SoundManager.StopBgm();
		}

		public void StopSeAll()
		{
			var fadeTime = SoundManager.GetInstance().DefaultFadeTime;
			SoundManager.StopSeAll(fadeTime);
		}

		public void StopVoiceAll()
		{
			SoundManager.StopVoice();
		}

		public void PauseBgm()
		{
			SoundManager.BgmVolume = 0;
		}

		public void UnPauseBgm()
		{
			SoundManager.BgmVolume = 1;
		}

		#endregion

		/// <summary>
		/// 頻出のために最初にプリロードしておくためのものだが、
		/// このメソッドだけを使って btn_battle_attack_**** をプリロードすることは禁止。
		/// </summary>
		/// <param name="hitEffectName"></param>
		public void LoadHitEffectSound(string hitEffectName)
		{
			var PREFIX = "Se_Battle_";
			var PREFIX_LENGTH = PREFIX.Length;

			Observable
				.Interval(TimeSpan.FromMilliseconds(1 / 60.0))
				.TakeUntilDestroy(this)
				.First(a => CommonHitEffectSoundListMap != null)
				.Subscribe(
					a =>
					{
						CommonHitEffectSoundListMap.GetFileNames(hitEffectName)
							.Select((name, index) => new { name, index })
							.Foreach(
								x =>
								{
									BattleResourceLoader
										.LoadSE(x.name.Substring(PREFIX_LENGTH, x.name.Length - PREFIX_LENGTH))
										.Subscribe(
											audioclip =>
											{
												CommonHitEffectSoundList.AddAudioClip(hitEffectName, x.index,
													audioclip);
											});
								});
					});
		}

		public List<AudioClip> GetPlayingAudioClip(string groupname)
		{
			if (_soundManager == null || _soundManager.System is null)
			{
				return null;
			}

			var soundgroup = _soundManager.System.GetGroup(groupname);
			return soundgroup == null ? null : soundgroup.GetPlayingData();
		}
		public void ResetJingleList()
		{
			JingleList.ResetJingleList();
		}

		public string NowPlayingBgmName()
		{
			if (_nowPlayingBgm == null)
			{
				return string.Empty;
			}

			if (_nowPlayingBgm.AudioClip == null)
			{
				return string.Empty;
			}

			return _nowPlayingBgm.AudioClip.name;
		}

		/// <summary>
		/// パスから検索して再生をサポート
		/// </summary>
		/// <param name="filename"></param>
		[Obsolete("基本使わないでPlayBgmを使ってください")]
		public void PlayBgmForString(string filename)
		{
			BgmSoundLoader.LoadBgmForFileName(filename)
				.Subscribe(
					settingData =>
					{
						if (settingData == null)
						{
							return;
						}

						PlayBgm(settingData);
					})
				.AddTo(this);
		}
	}
}

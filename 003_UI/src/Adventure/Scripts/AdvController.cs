/*
 * Loads and plays visual-novel scenarios on the Utage engine. A start call picks a bundle, a
 * scenario asset and a start label, begins a short loading transition and loads the scenario data.
 * OnLoadScenario then builds a fresh engine instance from a prefab, sets its start label and
 * gathers every asset bundle named in the scenario's grids. LoadEngineAsync downloads those
 * bundles, boots the engine, shows it and emits on the start subject. EndEpisode closes the
 * transition, settles the sound and emits on the end subject, while the companion classes route
 * Utage asset requests through asset bundles and keep movie data as temporary files.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using AssetBundles;

using DG.Tweening;

using JetBrains.Annotations;

using Program.Scripts.Domains.Episode.Character;

using UI.Scripts.Common.AssetBundle;
using UI.Scripts.PageTransitions;
using UI.Scripts.Sound;

using UniRx;

using UnityEngine;

using Utage;

using Vexe.Runtime.Extensions;

namespace Adventure.Scripts
{
	/// <summary>
	/// Singleton whose _objInstance holds the one live engine instance. Both subjects are shared by
	/// every call and never complete, so a subscriber from an earlier start also receives later
	/// start notifications.
	/// </summary>
	public class AdvController : SingletonMonoBehaviour<AdvController>
	{
		/// <summary>
		/// In these formats {0} takes the resource id and {1} the episode, kind or chapter number.
		/// </summary>
		private const string SCENARIO_ASSETBUNDLE_NAME                  = "adventure/scenarios";
		private const string MAIN_SCENARIO_ASSETBUNDLE_NAME             = "adventure/scenario/episode_main_{0}";
		private const string CHARA_SCENARIO_ASSETBUNDLE_NAME            = "adventure/scenario/episode_chara_{0}";
		private const string TUTORIAL_SCENARIO_ASSETBUNDLE_NAME         = "adventure/scenario/tutorial";
		private const string EVENT_SCENARIO_ASSETBUNDLE_NAME            = "adventure/scenario/episode_event_{0}";
		private const string SCENARIO_ASSET_NAME                        = "Adventure.scenarios";
		private const string MAIN_SCENARIO_ASSET_NAME                   = "EpisodeMain_{0}_{1}.scenarios";
		private const string CHARA_SCENARIO_ASSET_NAME                  = "EpisodeChara_{0}_{1}.scenarios";
		private const string TUTORIAL_SCENARIO_ASSET_NAME               = "EpisodeTutorial.scenarios";
		private const string EVENT_SCENARIO_ASSET_NAME                  = "EpisodeEvent_{0}_{1}.scenarios";
		private const string DEFAULT_START_SCENARIO_LABEL               = "Start";
		private const string MAIN_EPISODE_START_LABEL_FORMAT            = "{0}_S{1}";
		private const string CHARA_EPISODE_START_LABEL_FORMAT           = "{0}_S{1}";
		private const string TUTORIAL_EPISODE_START_LABEL_FORMAT        = "Tutorial_S{0}";
		private const string EVENT_EPISODE_START_LABEL_FORMAT           = "{0}_S{1}";
		private const string UTAGE_BOOT_DIRECTORY                       = "Canvas-AdvUI/Boot";

		/// <summary>
		/// Constant true, so each OutGamePlaying branch below always runs.
		/// </summary>
		private static bool OutGamePlaying => true;


		private GameObject _objInstance;

		/// <summary>
		/// The label actually used for the current run, after any fallback to the default.
		/// </summary>
		public string StartScenarioLabel { get; private set; }

		[SerializeField]
		private GameObject _prefab;

		private string _playerNameString;
		private GameObject _loadingObject;
		private bool _isResumeBgm;

		private readonly Subject<Unit> _endEpisodeSubject       = new Subject<Unit>();
		private readonly Subject<Unit> _startPlayScenarioSubject = new Subject<Unit>();
		public IObservable<Unit> EndEpisodeObservable => _endEpisodeSubject;

		/// <summary>
		/// Loads the shared scenario bundle and returns the start subject at once; the subject
		/// emits later, when LoadEngineAsync has booted the engine. This overload keeps whatever
		/// _isResumeBgm an earlier call left.
		/// </summary>
		public IObservable<Unit> StartPlayScenario(string startScenarioLabel)
		{
			if (OutGamePlaying)
			{
				_loadingObject = LoadingShortTransition.StartLoading(true);
				AssetBundleManager
						.OnLoadAssetWithError<AdvImportScenarios>(SCENARIO_ASSETBUNDLE_NAME, SCENARIO_ASSET_NAME)
						.Subscribe(scenarios =>
						{
							OnLoadScenario(startScenarioLabel, scenarios);
						});
			}

			return _startPlayScenarioSubject;
		}

		/// <summary>
		/// Shared path for the typed starters, which also records the BGM choice that EndEpisode
		/// reads.
		/// </summary>
		private IObservable<Unit> StartPlayScenario(string assetBundleName, string resourceName, string label, bool isResumeBgm)
		{
			if (OutGamePlaying)
			{
				_loadingObject = LoadingShortTransition.StartLoading(true);
				AssetBundleManager
						.OnLoadAssetWithError<AdvImportScenarios>(assetBundleName, resourceName)
						.Subscribe(scenarios =>
						{
							OnLoadScenario(label, scenarios);
						});
			}
			// Set after the load is requested, and it overrides any value the public wrappers
			// assign just before calling in.
			_isResumeBgm = isResumeBgm;
			return _startPlayScenarioSubject;
		}

		public IObservable<Unit> StartPlayMainScenario(string resourceId, int episodeNumber, bool isResumeBgm)
		{
			// Example: resourceId "m01" and episode 2 give bundle
			// "adventure/scenario/episode_main_m01", asset "EpisodeMain_m01_2.scenarios" and label
			// "m01_S2".
			var scenarioAssetBundleName = string.Format(MAIN_SCENARIO_ASSETBUNDLE_NAME, resourceId);
			var scenarioAssetName       = string.Format(MAIN_SCENARIO_ASSET_NAME, resourceId, episodeNumber);
			var label                   = string.Format(MAIN_EPISODE_START_LABEL_FORMAT, resourceId, episodeNumber
				);
			return StartPlayScenario(scenarioAssetBundleName, scenarioAssetName, label, isResumeBgm);
		}

		public IObservable<Unit> StartPlayCharaScenario(string resourceId, EpisodeKind kind, bool isResumeBgm)
		{
			var scenarioAssetBundleName = string.Format(CHARA_SCENARIO_ASSETBUNDLE_NAME, resourceId);
			// The enum's integer value fills the number slot of both the asset name and the label.
			var scenarioAssetName       = string.Format(CHARA_SCENARIO_ASSET_NAME, resourceId, (int) kind);
			var label                   = string.Format(CHARA_EPISODE_START_LABEL_FORMAT, resourceId, (int) kind);

			this._isResumeBgm = true;
			return StartPlayScenario(scenarioAssetBundleName, scenarioAssetName, label, isResumeBgm);
		}

		public IObservable<Unit> StartPlayTutorialScenario(string storyNumber, bool isResumeBgm)
		{
			// Every tutorial story shares one bundle and one asset, and only the label varies:
			// storyNumber "2" gives "Tutorial_S2".
			var label = string.Format(TUTORIAL_EPISODE_START_LABEL_FORMAT, storyNumber);
			this._isResumeBgm = false;
			return StartPlayScenario(TUTORIAL_SCENARIO_ASSETBUNDLE_NAME, TUTORIAL_SCENARIO_ASSET_NAME, label, isResumeBgm);
		}

		/// <summary>
		/// イベント関連のシナリオを再生する
		/// </summary>
		/// <param name="resourceId">リソースID</param>
		/// <param name="chapterNumber">チャプター番号</param>
		/// <param name="isResumeBgm">BGMをResumeするか</param>
		/// <returns>IObservable(Unit)</returns>
		public IObservable<Unit> StartPlayEventScenario(string resourceId = "", int chapterNumber = 0, bool isResumeBgm = true)
		{
			// Only the bundle name is lower-cased: resourceId "EV01" and chapter 3 give bundle
			// "adventure/scenario/episode_event_ev01", asset "EpisodeEvent_EV01_3.scenarios" and
			// label "EV01_S3". A null resourceId throws at ToLower.
			var scenarioAssetBundleName = string.Format(EVENT_SCENARIO_ASSETBUNDLE_NAME, resourceId.ToLower());
			var scenarioAssetName       = string.Format(EVENT_SCENARIO_ASSET_NAME, resourceId, chapterNumber);
			var label                   = string.Format(EVENT_EPISODE_START_LABEL_FORMAT, resourceId, chapterNumber);
			this._isResumeBgm = isResumeBgm;
			return StartPlayScenario(scenarioAssetBundleName, scenarioAssetName, label, isResumeBgm);
		}

		/// <summary>
		/// Unity carries out Destroy at the end of the frame. After that, Unity's overloaded null
		/// check makes IsStartPlayScenario return false.
		/// </summary>
		public void SelfDestroy()
		{
			if (this._objInstance != null)
			{
				Destroy(this._objInstance);
			}
		}

		/// <summary>
		/// Runs each time a scenario asset finishes loading. The previous instance is destroyed
		/// first, so only one engine is live at a time.
		/// </summary>
		public void OnLoadScenario(string startScenarioLabel, AdvImportScenarios scenarios)
		{
			this.SelfDestroy();
			this._objInstance      = Instantiate(_prefab);
			// The prefab needs a UtageUguiBoot at this child path and an AdvEngineStarter
			// somewhere beneath it; otherwise a lookup yields null and the next member access
			// throws.
			UtageUguiBoot utageBoot = this._objInstance.transform.Find(UTAGE_BOOT_DIRECTORY).GetComponent<UtageUguiBoot>();
			utageBoot.startLabel = string.IsNullOrEmpty(startScenarioLabel) ? DEFAULT_START_SCENARIO_LABEL : startScenarioLabel;
			this.StartScenarioLabel = utageBoot.startLabel;
			var engineStarter = GetEngineStarter();
			engineStarter.Scenarios = scenarios;

			// Gathers bundle names from the setting grids. InitLink runs on each grid as the query
			// enumerates it, before its rows are read. Rows with no content are dropped and the
			// AssetBundleName cell is read. Duplicates are removed, and empty values and header
			// rows, whose cell text equals the column name, are excluded.
			List<string> assetBundleNames = 
					scenarios
					.Chapters
					.SelectMany(x => x.SettingList)
					.Foreach(x => x.InitLink())
					.SelectMany(x => x.Rows)
					.Where(x => CheckGridRowsIsNullOrEmpty(x))
					.Select(x => x.ParseCell<string>(AdvColumnName.AssetBundleName.QuickToString()))
					.Distinct()
					.Where(x => !string.IsNullOrEmpty(x) && x != AdvColumnName.AssetBundleName.QuickToString())
					.ToList();

			// The same filter, applied to the grids each data sheet imports.
			List<string> additionAssetBundleNames =
					scenarios
					.Chapters
					.SelectMany(x => x.DataList)
					.SelectMany(x => x.ImportGridList)
					.Foreach(x => x.InitLink())
					.SelectMany(x => x.Rows)
					.Where(x => CheckGridRowsIsNullOrEmpty(x))
					.Select(x => x.ParseCell<string>(AdvColumnName.AssetBundleName.QuickToString()))
					.Distinct()
					.Where(x => !string.IsNullOrEmpty(x) && x != AdvColumnName.AssetBundleName.QuickToString())
					.ToList();

			// Duplicates are removed within each list only, so a bundle named in both lists is
			// requested twice.
			assetBundleNames.AddRange(additionAssetBundleNames);

			Debug.Log($"AssetBundle count: {assetBundleNames.Count}");
			StartCoroutine(LoadEngineAsync(engineStarter, assetBundleNames));
		}

		/// <summary>
		/// Waits for the bundle download, then boots the engine, activates the instance, emits the
		/// start notification and hides the loading view. A failed download is logged and counted
		/// as finished, so the engine still boots.
		/// </summary>
		private IEnumerator LoadEngineAsync(AdvEngineStarter starter, List<string> needAssetBundleNames)
		{
			var downloaded = false;
			// Yielding the subscription object only waits one frame. The while loop below does the
			// real waiting. An emitted value, an error or a completion ends that wait.
			yield return AssetBundleSplitDownloader.DownloadADV(needAssetBundleNames).Subscribe(unit =>
			{
				downloaded = true;
			}, error =>
			{
				Debug.LogException(error);
				downloaded = true;
			}, () =>
			{
				downloaded = true;
			});

			while (!downloaded)
			{
				yield return null;
			}

			Debug.Log("Finished download adv");

			// An engine load failure is only logged; the instance is still activated and the start
			// subject still emits.
			yield return starter.LoadEngineAsync(() =>
			{
				Debug.LogError("Load Error");
			});

			// Activation waits until the engine has loaded.
			_objInstance.SetActive(true);

			Debug.Log("<Color=blue>Start scenario!!</Color>");
			this._startPlayScenarioSubject.OnNext(Unit.Default);
			if (OutGamePlaying)
			{
				_loadingObject.GetComponent<LoadingShortView>().Hide();
			}
		}

		private AdvEngineStarter GetEngineStarter()
		{
			return this._objInstance.GetComponentInChildren<AdvEngineStarter>();
		}

		/// <summary>
		/// Call when the scenario ends. The flag from the last start call decides between resuming
		/// the game BGM and stopping it, and all SE and voice stop in either case. The engine
		/// instance is not destroyed here; SelfDestroy does that.
		/// </summary>
		public void EndEpisode()
		{
			if (OutGamePlaying)
			{
				LoadingShortTransition.EndLoading(_loadingObject);
			}

			if (this._isResumeBgm)
			{
				SoundPlayer.Instance.ResumeGameBgmFromADV();
			}
			else
			{
				SoundPlayer.Instance.StopBgm();
			}
			SoundPlayer.Instance.StopSeAll();
			SoundPlayer.Instance.StopVoiceAll();

			_endEpisodeSubject.OnNext(Unit.Default);
		}

		/// <summary>
		/// Only stores the name; the parameterless overload or ReflectPlayerName pushes it into the
		/// engine.
		/// </summary>
		public void SetPlayerNameParameter(string playerName)
		{
			this._playerNameString = playerName;
		}

		/// <summary>
		/// プレイヤーのユーザー名をシナリオで使用できるようにするためのメソッド
		/// </summary>
		/// -------------------------------------------------------------------------------
		/// 参照方法
		/// ・excelの通常の文と同じ
		/// 　(例)ここに[player_name!紹介くん!]がいないよ
		/// 　→ここに紹介くんがいないよ
		/// -------------------------------------------------------------------------------
		public void SetPlayerNameParameter()
		{
			// Null becomes empty so the engine receives a string. An engine instance must already
			// exist, or the lookup below throws.
			this._playerNameString = this._playerNameString ?? string.Empty;
			var advParamManager = this._objInstance.GetComponentInChildren<AdvEngine>().Param;
			// The value is written only when CheckSetParameter accepts it for player_name.
			if (advParamManager.CheckSetParameter("player_name", this._playerNameString))
			{
				advParamManager.SetParameterString("player_name", this._playerNameString);
			}
		}

		public bool IsStartPlayScenario() => this._objInstance != null;

		/// <summary>
		/// SetPlayerNameParameterで登録したプレイヤーのユーザー名をシナリオに反映させる
		/// </summary>
		/// <param name="key">反映させるパラメーター名</param>
		public void ReflectPlayerName(string key)
		{
			// Only the key "player_name" is handled and any other key does nothing. Unlike the
			// parameterless overload, a null stored name is passed on unchanged.
			var advParamManager = this._objInstance.GetComponentInChildren<AdvEngine>().Param;
			switch (key)
			{
				case "player_name":
					if (advParamManager.CheckSetParameter("player_name", this._playerNameString))
					{
						advParamManager.SetParameterString("player_name", this._playerNameString);
					}
					break;
			}
		}

		/// <summary>
		/// 行データの文字列が入っているセルが存在するか
		/// </summary>
		/// <param name="row"></param>
		/// <returns>存在したらtrue</returns>
		private bool CheckGridRowsIsNullOrEmpty(StringGridRow row)
		{
			if (row.IsEmpty)
			{
				return false;
			}

			// The parsed value is discarded; only whether the parse succeeds matters.
			if (!row.TryParseCell<string>(AdvColumnName.AssetBundleName.QuickToString(), out string outputAssetBundleName))
			{
				return false;
			}

			var strings = row.Strings.ToList();
			var stringCount = 0;
			strings.ForEach(str => stringCount += str.Length);
			
			if (stringCount <= 0)
			{
				return false;
			}
			return true;
		}
	}

	/// <summary>
	/// Utage asset file that takes its bundle and asset names from its setting row and loads the
	/// asset from that bundle, with a 10-second timeout on each load.
	/// </summary>
	public class AdvCustomAssetFile : AssetFileBase
	{
		private readonly string _assetBundleName;

		private readonly string _assetName;

		private readonly float LOAD_ASSETS_TIMEOUT_LIMIT = 10.0f;

		public AdvCustomAssetFile([NotNull] AssetFileManager fileManager, [NotNull] AssetFileInfo fileInfo, [NotNull] IAssetFileSettingData settingData) : base(fileManager, fileInfo, settingData)
		{
			// If either cell can't be read, the error is logged and the names stay null, which
			// makes LoadAsync report failure.
			try
			{
				this._assetBundleName = settingData.RowData.ParseCell<string>(AdvColumnName.AssetBundleName.QuickToString());
				this._assetName       = settingData.RowData.ParseCell<string>(AdvColumnName.AssetName.QuickToString());
			}
			catch (Exception exception)
			{
				Debug.LogError("ExcelDataで対象のファイルで見つかりませんでした。File: " + fileInfo.FileName);
				Debug.LogException(exception);
			}
		}

		public override IEnumerator LoadAsync(Action onComplete, Action onFailed)
		{
			if (UtageExtensions.UtageExtensions.IsNullOrEmpty(this._assetBundleName) || UtageExtensions.UtageExtensions.IsNullOrEmpty(this._assetName))
			{
				onFailed.Invoke();
				yield break;
			}

			this.IsLoadError   = false;
			this.LoadErrorMsg = string.Empty;
			IEnumerator operation = null;
			// Csv and Text leave operation null, so the yield below only waits a frame and the
			// file is marked loaded with no content. Bytes and any type not listed here are loaded
			// as a movie.
			switch (this.FileType)
			{
				case AssetFileType.Csv:
				case AssetFileType.Text:
					break;
				case AssetFileType.Sound:
					operation = this.LoadSound(LOAD_ASSETS_TIMEOUT_LIMIT);
					break;
				case AssetFileType.Texture:
					operation = this.LoadTexture(LOAD_ASSETS_TIMEOUT_LIMIT);
					break;
				case AssetFileType.UnityObject:
					operation = this.LoadUnityObject(LOAD_ASSETS_TIMEOUT_LIMIT);
					break;
				case AssetFileType.Bytes:
				default:
					operation = this.LoadMovie(LOAD_ASSETS_TIMEOUT_LIMIT);
					break;
			}
			yield return operation;

			if (this.IsLoadError)
			{
				onFailed();
				yield break;
			}
			// IsLoadEnd is set only on success, before onComplete runs.
			this.IsLoadEnd = true;
			onComplete();
		}

		/// <summary>
		/// Loads a TextAsset, keeps its bytes and writes them to DataPath so the movie can be read
		/// from disk. It expects SettingData to be an AdvMovieFileSettingData.
		/// </summary>
		private IEnumerator LoadMovie(float timeOutSec)
		{
			// ToYieldInstruction(false) keeps errors, the timeout included, in the operation
			// instead of throwing them, so HasError can be checked.
			var operation = AssetBundleManager.OnLoadAssetWithError<TextAsset>(this._assetBundleName, this._assetName
					).Timeout(TimeSpan.FromSeconds(timeOutSec))
			                .ToYieldInstruction(false);
			yield return operation;
			if (operation.HasError)
			{
				this.SetError(operation.Error.Message);
				yield break;
			}
			this.Bytes = operation.Result.bytes;

			// ファイルとして保存するパスを取得
			var movieSetting = SettingData as AdvMovieFileSettingData;

			if (!System.IO.Directory.Exists(movieSetting.DataPathDirectory))
			{
				System.IO.Directory.CreateDirectory(movieSetting.DataPathDirectory);
			}

			// ファイルとして保存
			System.IO.File.WriteAllBytes(movieSetting.DataPath, Bytes);
		}

		private IEnumerator LoadSound(float timeOutSec)
		{
			var operation = AssetBundleManager.OnLoadAssetWithError<AudioClip>(this._assetBundleName, this._assetName
			                ).Timeout(TimeSpan.FromSeconds(timeOutSec))
			                .ToYieldInstruction(false);
			yield return operation;
			if (operation.HasError)
			{
				this.SetError(operation.Error.Message);
				yield break;
			}
			this.Sound = operation.Result;
		}

		private IEnumerator LoadTexture(float timeOutSec)
		{
			var operation = AssetBundleManager.OnLoadAssetWithError<Texture2D>(this._assetBundleName, this._assetName
			                ).Timeout(TimeSpan.FromSeconds(timeOutSec))
			                .ToYieldInstruction(false);
			yield return operation;
			if (operation.HasError)
			{
				this.SetError(operation.Error.Message);
				yield break;
			}
			this.Texture = operation.Result;
		}

		private IEnumerator LoadUnityObject(float timeOutSec)
		{
			var operation = AssetBundleManager.OnLoadAssetWithError<UnityEngine.Object>(this._assetBundleName, this._assetName
			                ).Timeout(TimeSpan.FromSeconds(timeOutSec))
			                .ToYieldInstruction(false);
			yield return operation;
			if (operation.HasError)
			{
				this.SetError(operation.Error.Message);
				yield break;
			}
			this.UnityObject = operation.Result;
		}

		/// <summary>
		/// Deletes this asset's temporary movie file, if it has one; a failed delete is logged, not
		/// rethrown.
		/// </summary>
		public override void Unload()
		{
			var settingData = SettingData as AdvMovieFileSettingData;
			// 一時ファイルでないならDeleteしない || 一時ファイルのパスが空ならDeleteしない
			if (settingData == null || string.IsNullOrEmpty(settingData.DataPath))
			{
				return;
			}

			// ファイルが存在しないならDeleteしない
			if (!System.IO.File.Exists(settingData.DataPath))
			{
				return;
			}

			try
			{
				// ファイルを削除
				System.IO.File.Delete(settingData.DataPath);
			}
			catch (System.Exception ex)
			{
				Debug.Log($"宴のファイルのクリーンに失敗しました。ファイル名: {settingData.DataPath}, エラーメッセージ: {ex.Message}");
			}
		}

		private void SetError(string errorMessage)
		{
			Debug.unityLogger.LogError("[ADV][AssetBundle]", errorMessage);
			this.IsLoadError   = true;
			this.LoadErrorMsg = errorMessage;
		}

		/// <summary>
		/// Reports true whatever state the bundle is in.
		/// </summary>
		public override bool CheckCacheOrLocal() => true;
	}

	/// <summary>
	/// While this component exists, each asset lookup made through Utage's custom load manager is
	/// answered with an AdvCustomAssetFile. OnDestroy detaches the handler so a destroyed loader is
	/// no longer called.
	/// </summary>
	public class AdvCustomAssetLoader : MonoBehaviour
	{
		private void FindAsset(AssetFileManager mangager, AssetFileInfo fileInfo, IAssetFileSettingData settingData, ref AssetFileBase asset)
		{
			// Replaces whatever asset the reference already holds.
			asset = new AdvCustomAssetFile(mangager, fileInfo, settingData);
		}

		private void Awake()
		{
			AssetFileManager.GetCustomLoadManager().OnFindAsset += this.FindAsset;
		}

		private void OnDestroy()
		{
			AssetFileManager.GetCustomLoadManager().OnFindAsset -= this.FindAsset;
		}
	}

	public class AdvMovieFileSettingData : IAssetFileSettingData
	{
		private static readonly string MOVIE_TEMPORARY_BASE_PATH = Application.persistentDataPath;

		/// <summary>
		/// DataPath joins persistentDataPath, the row's bundle name and its asset name. LoadMovie
		/// creates DataPathDirectory before writing there, and Unload deletes the file.
		/// </summary>
		public AdvMovieFileSettingData(StringGridRow row)
		{
			RowData = row;
			DataPath = FilePathUtil.Combine(MOVIE_TEMPORARY_BASE_PATH, row.ParseCell<string>(AdvColumnName.AssetBundleName.QuickToString()), row.ParseCell<string>(AdvColumnName.AssetName.QuickToString()));
		}

		public StringGridRow RowData { get; }
		public string DataPath { get; }

		public string DataPathDirectory => System.IO.Path.GetDirectoryName(DataPath);
	}
}

/*
 * Clears the asset bundle cache as a coroutine and reports how far it has got through a progress
 * rate. For each bundle in the manifest that has cached versions, it releases the bundle from
 * AssetBundleManager and then deletes those versions. After the loop it unloads everything, clears
 * the manager's records and the whole cache. The BGM is stopped for the run and restarted by name
 * afterwards. Once the caller sees the coroutine finish, it calls OnCacheClearCompleted to show a
 * popup that restarts the game when it is dismissed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AssetBundles;
using UI.Scripts.PageTransitions;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Interfaces.CacheClear;
using UnityEngine;
using UniRx;

namespace UI.Scripts.PageViewModels.CacheClear
{
		/// <summary>
		/// キャッシュクリア画面
		/// </summary>
		public class CacheClearViewModel : ICacheClearViewModel
		{
				#region constants

				/// <summary>
				/// Common popup ID passed to PopupController, both to fetch the transition and to
				/// watch its button result.
				/// </summary>
				private const int CACHE_CLEAR_COMPLETED_NOTIFICATION_POPUP_ID = 315;

				#endregion

				#region private members

				#region inject
				/// <summary>
				/// The popup button subscription is tied to this GameObject through AddTo, so it
				/// ends when the object is destroyed.
				/// </summary>
				private readonly GameObject _ownerGameObject;
				#endregion

				/// <summary>
				/// Counts bundles processed so far. The final cleanup sets it to _progressMax.
				/// </summary>
				private int _progressCounter;

				/// <summary>
				/// Set to the bundle count plus one. The extra step stands for the final
				/// whole-cache cleanup, so the rate cannot reach 1 while that cleanup is still
				/// pending.
				/// </summary>
				private int _progressMax;

				#endregion

				public CacheClearViewModel(GameObject ownerGameObject)
				{
						_ownerGameObject = ownerGameObject;
				}

				#region エンジン側の実験結果を元に、連続してキャッシュ削除処理を実行する際に
				/// <summary>
				/// 一処理のキャッシュクリア対象AssetBundle件数
				/// </summary>
				private const int ASSET_BUNDLE_CACHE_CLEAR_PROCESS_INTERVAL_COUNT = 10;

				#endregion

				#region ICacheClearViewModel
				/// <summary>
				/// クリア処理（コルーチンで非同期）
				/// </summary>
				public IEnumerator ProcessCacheClearAsync()
				{
						// Read the current BGM name before stopping it, so the same track can be
						// resumed at the end.
						var allAssetBundleNames = AssetBundleManager.ManifestAllAssetBundles;
						var bgmname = SoundPlayer.Instance.NowPlayingBgmName();
						SoundPlayer.Instance.StopBgm();
						// Example: 20 bundles gives a max of 21. After the loop the rate is 20/21
						// (about 0.95), and it becomes 1 only after the final cleanup.
						_progressMax = allAssetBundleNames.Length + 1;
						var clearCounter = 0;
						var cachedVersions = new List<Hash128>();
						for (var i = 0; i < allAssetBundleNames.Length; i++)
						{
								var assetBundleName = allAssetBundleNames[i];

								// 指定件数処理が終わったら yield を挟んでひと呼吸おく
								if (clearCounter >= ASSET_BUNDLE_CACHE_CLEAR_PROCESS_INTERVAL_COUNT)
								{
										clearCounter = 0;
										yield return null;
								}
								// The list is reused for every bundle, so it must be emptied
								// before GetCachedVersions fills it.
								cachedVersions.Clear();
								Caching.GetCachedVersions(assetBundleName, cachedVersions);
								if (cachedVersions.Count > 0)
								{
										// Keeps unloading as long as the manager still reports the
										// bundle as downloaded, so the manager no longer holds it
										// when its cached versions are deleted.
										while (AssetBundleManager.IsAssetBundleDownloaded(assetBundleName))
										{
												AssetBundleManager.UnloadAssetBundle(assetBundleName);
										}
										Caching.ClearAllCachedVersions(assetBundleName);
								}
								_progressCounter++;
								clearCounter++;
						}
						// Runs after the per-bundle loop, so anything still loaded or cached,
						// including names not in the manifest, is also removed.
						AssetBundleManager.UnloadLoadedAssetBundles();
						AssetBundleManager.ClearAllRecord();
						Caching.ClearCache();
						_progressCounter = _progressMax;
						SoundPlayer.Instance.PlayBgmForString(bgmname);
						yield return null;
				}

				/// <summary>
				/// キーに利用できる文字列を作成
				/// </summary>
				/// <returns>キー用文字列</returns>
				/// <param name="assetBundleName">AssetBundle名</param>
				private string MakeCachingKeyName(string assetBundleName)
				{
						var lastSlash = assetBundleName.LastIndexOf("/");
						// Keeps only the text after the last slash. For example, "ui/icons/a"
						// becomes "a", and a name with no slash is returned unchanged.
						return lastSlash < 0 ? assetBundleName : assetBundleName.Substring(lastSlash + 1);
				}

				/// <summary>
				/// クリア進捗をパーセンテージで返す
				/// </summary>
				/// <returns>進捗のパーセンテージ</returns>
				public float GetCacheClearProgressRate()
				{
						// Returns 1 when _progressMax is still 0, before the coroutine has
						// started. It also returns 1 once the counter reaches the max.
						return _progressMax > 0 && _progressCounter < _progressMax ? (float)_progressCounter / _progressMax : 1;
				}

				/// <summary>
				/// クリア処理完了時の処理
				/// </summary>
				public void OnCacheClearCompleted()
				{
						var commonPopupTransition =
								PopupController.Instance.GetCommonPopupTransition(CACHE_CLEAR_COMPLETED_NOTIFICATION_POPUP_ID);

						commonPopupTransition.SoundSettings.SetSelectButtonSound(SelectType.Button3, CommonSoundType.CommonSE3);
						
						// CatchIgnore swallows errors from the popup stream, and Finally then
						// resets the jingles and restarts the game whether the stream completes or
						// fails.
						PopupController.Instance.ObservableCommonPopupSelectButton(CACHE_CLEAR_COMPLETED_NOTIFICATION_POPUP_ID)
														.CatchIgnore()
														.Finally(() =>
														{
																SoundPlayer.Instance.ResetJingleList();
																PageRouter.Instance.RestartGame();
														})
														.Subscribe(_ => { }).AddTo(_ownerGameObject);
				}
				#endregion
		}
}

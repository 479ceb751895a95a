/*
 * Loads everything a battle page needs before it is shown, then hands it to the battle controller.
 * LoadAsync runs as a coroutine in a fixed order: asset bundle setup and battle downloads, a
 * refresh of currency and of the player's own user data, the subclass's LoadBattleInitializeData,
 * avatar loading from BattleInitializeData.ResourceIdList, and finally ConsumeRequired for the
 * battle's progress ID. BattleInitializeData is shared state that subclasses fill before the
 * avatar step reads it, either by binding it beforehand or by loading it. BindLoadedModels later
 * passes it, with the loaded avatars, to the BattleController on the page instance.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AssetBundles;
using Program.Scripts.Components.Battle;
using Program.Scripts.Components.Communication.TellMeDomain;
using Program.Scripts.Components.GameUser;
using Program.Scripts.Domains.Battle;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Exceptions;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.PageTransitions;
using UI.Scripts.Popup;
using UI.Scripts.Scene;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions.Battle
{
    using Unit = UniRx.Unit;
    public abstract class BattleTransitionBase : PageTransition
    {
        /// <summary>
        /// Must be set before LoadAsync reaches the avatar step, because that step reads
        /// ResourceIdList from it and the last step reads ProgressId.
        /// </summary>
        protected IBattleInitializeData BattleInitializeData;
        /// <summary>
        /// Filled by the avatar step of LoadAsync, in the same order as ResourceIdList. If that
        /// step fails it keeps its previous value, which is null on a first load.
        /// </summary>
        private List<GameObject> _avatars;

        protected abstract IObservable<Unit> ConsumeRequired(ProgressID progressId);
        protected abstract IEnumerator LoadBattleInitializeData();
        protected abstract IObservable<Unit> DownloadOracleAssistAssetBundles();

        public override IEnumerator LoadAsync()
        {
            // Raised for the whole load and cleared only after ConsumeRequired has finished.
            _loading.Value = true;

            yield return AssetBundleManager.InitializeIfNeeded(DomainResolver.AssetBundleUrl);
            yield return AssetBundleSplitDownloader.DownloadBattle();

            // ローディング用のレイヤが重複して出現しないように、一呼吸置く
            yield return new WaitForFixedUpdate();

            var consumableCurrencyData = ConsumableCurrencyData.Instance.RefleshMainCurrency().AsUnitObservable();
            var gameUserData = GameUserComponent.Instance.FindMyself()
                .Do(myself =>
                {
                    MyData.GameUser = myself;
                })
                .AsUnitObservable();

            // Both requests run in parallel, and WhenAll completes once both finish. A failure
            // from either one is shown as a BattleInitializationException popup. Passing false to
            // ToYieldInstruction keeps the error from being rethrown into this coroutine.
            var yeildReflesh = Observable.WhenAll(consumableCurrencyData, gameUserData)
                .CatchAndShowErrorPopup(ex => new BattleInitializationException(ex))
                .ToYieldInstruction(false);
            yield return AsyncWork.WaitingWorksWithLoadingLayer(yeildReflesh);

            // BattleInitializeDataに渡すUnitIDの初期化
            CharacterUnitFactory.UnitID = 1;

            // Waits until the subclass load signals completion, since the avatar step below
            // depends on BattleInitializeData being ready.
            yield return LoadBattleInitializeDataWithYieldFrames();
            var avatarLoadFailed = false;
            // リソースIDリストからアバター読み込みを始める
            yield return LoadAvatars(BattleInitializeData.ResourceIdList)
                .StartAsCoroutine(
                    x =>
                    {
                        _avatars = x.ToList();
                    },
                    ex =>
                    {
                        Debug.LogError("Failed to AvatarData:" + ex.Message);
                        // Nothing is thrown, so _avatars stays as it was.
                        ShowBattleInitializationErrorPopup(ex);
                        avatarLoadFailed = true;
                    });
            // Like the initialize data load, a failure leaves loading waiting after the popup.
            while (avatarLoadFailed) yield return new WaitForEndOfFrame();
            
            // Runs only after the avatars have loaded, so required resources are consumed as the
            // last step before loading is cleared.
            yield return ConsumeRequired(BattleInitializeData.ProgressId)
                .StartAsCoroutine();

            _loading.Value = false;
        }

        void ShowBattleInitializationErrorPopup(System.Exception ex)
        {
            ErrorPopupController.ShowErrorPopup(new BattleInitializationException(ex));
        }

        /// <summary> バトルの開始時情報を取得する処理を、重い処理のためフレームをまたいで非同期実行する </summary>
        IEnumerator LoadBattleInitializeDataWithYieldFrames()
        {
            // Set from the subscription's OnNext. ToObservable on an IEnumerator emits a single
            // Unit when the coroutine ends, which flips the flag, and the loop below polls it once
            // per frame.
            var exitFlag = false;
            Observable.Create<Unit>(x =>
            {
                return LoadBattleInitializeData()
                    .ToObservable()
                    .CatchAndShowErrorPopup(ex => new BattleInitializationException(ex))
                    .Subscribe(_ =>
                    {
                        exitFlag = true;
                    });
            }).Subscribe();
            while (!exitFlag) yield return new WaitForEndOfFrame();
        }

        IObservable<GameObject[]> LoadAvatars(List<string> resourceIdList)
        {
            // Starts one load per resource ID and emits a single array, in the same order, once
            // all of them have finished. A failure in any single load fails the whole array.
            return resourceIdList.Select(LoadAvatar).WhenAll();
        }

        /// <summary>
        /// Subclasses can override this to change where an avatar comes from. The default goes
        /// through BattleResourceLoader.
        /// </summary>
        protected virtual IObservable<GameObject> LoadAvatar(string resourceId)
        {
            return LoadAvatarFromResourceLoader(resourceId);
        }

        protected IObservable<GameObject> LoadAvatarFromResourceLoader(string resourceId)
        {
            // Catch with Observable.Throw re-emits any exception unchanged, so the error handler
            // in LoadAsync receives it.
            return BattleResourceLoader.LoadAvatar(resourceId)
                .Catch<GameObject, System.Exception>(Observable.Throw<GameObject>);
        }

        public override void BindLoadedModels()
        {
            // Runs after LoadAsync, and the page instance must carry a BattleController component.
            var battleController = _pageInstance.GetComponent<BattleStage.Scripts.Controller.BattleController>();
            battleController.Initialize(BattleInitializeData, _avatars);
        }
    }
}

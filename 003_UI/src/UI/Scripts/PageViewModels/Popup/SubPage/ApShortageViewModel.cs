/*
 * Drives the popup shown when AP falls short of a quest's cost. The constructor subscribes to the
 * player's AP model, keeping current, maximum and still-needed AP in reactive properties, and
 * prepares display nodes for the two recovery items. OnClickUseButton records the recovery type
 * and pushes the numbers for a confirmation popup through ShowPopup.
 * OnClickApRecoveryConfirmButton then recovers with that stored type, reloads the item list and
 * refreshes both item nodes. OnClickShopButton leads to the shop, loading the out-game scene first
 * when called in game.
 */
using Program.Scripts.Components.Item;
using Program.Scripts.Domains.Item;
using Program.Scripts.Domains.MyData;
using UI.Scripts.Interfaces.Item;
using UI.Scripts.Parts;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Shop;
using UI.Scripts.Route;
using UI.Scripts.Scene;
using UI.Scripts.Settings.Sound;
using UI.Scripts.SubPage;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Linq;
using UI.Scripts.Interfaces.Shop;
using UI.Scripts.Sound;
using UniRx;

namespace UI.Scripts.PageViewModels.Popup.SubPage
{
    using Item = Program.Scripts.Domains.Item.Item;
    public class ApShortageViewModel : IApShortageViewModel
    {
        /// <summary>
        /// Recovery items used for the popup numbers; SetItemNode replaces a missing item with a
        /// zero-count item built from fixed master data.
        /// </summary>
        private readonly Item _firstItem;
        private readonly Item _secondItem;
        private readonly int _consumeAp;

        private readonly ReactiveProperty<int> _haveAp;
        private readonly ReactiveProperty<int> _maxAp;
        private readonly ReactiveProperty<int> _needAp;

        /// <summary>
        /// IDs accepted when picking each item from the refreshed item list. The first entry in the
        /// list whose ID appears here is used.
        /// </summary>
        private readonly int[] ITEM_FIRST_NEED_IDS = new int[] {51, 53};
        private readonly int[] ITEM_SECOND_NEED_IDS = new int[] {50, 52};

        /// <summary>
        /// Set by OnClickUseButton and read by OnClickApRecoveryConfirmButton, so the use click
        /// must come first; until then it holds the enum's default value.
        /// </summary>
        private RecoveryType _type;

        private readonly ReactiveProperty<IItemListNodeLargeViewModel> _itemNeedFirst;
        private readonly ReactiveProperty<IItemListNodeLargeViewModel> _itemeNeedSecond;
        private readonly Subject<List<int>> _showPopupDataSubject = new Subject<List<int>>();

        public IObservable<int> HaveAPOfUser
        {
            get { return _haveAp; }
        }

        public IObservable<int> MaxAPOfUser
        {
            get { return _maxAp; }
        }

        public IObservable<int> NeedAP
        {
            get { return _needAp; }
        }

        public IObservable<IItemListNodeLargeViewModel> ItemNeedFirst
        {
            get { return _itemNeedFirst; }

        }

        public IObservable<IItemListNodeLargeViewModel> ItemNeedSecond
        {
            get { return _itemeNeedSecond; }

        }

        public ApShortageViewModel(int consumeAp, Item itemNeedFirst, Item itemNeedSecond)
        {
            _consumeAp = consumeAp;
            _haveAp = new ReactiveProperty<int>();
            _maxAp = new ReactiveProperty<int>();
            _needAp = new ReactiveProperty<int>();
            // Runs on every AP update. Needed AP is the cost minus current AP, floored at zero: a
            // cost of 30 with 12 AP gives 18, and with 40 AP gives 0.
            ConsumablePointData.Instance.ApModel.Subscribe(ap =>
            {
                _haveAp.Value = (int)ap.AP;
                _maxAp.Value = (int)ap.MaxAP;
                var need = consumeAp - ap.AP;
                _needAp.Value = (int)(need>0? need : 0);
            });

            _itemNeedFirst = new ReactiveProperty<IItemListNodeLargeViewModel>();
            _itemeNeedSecond = new ReactiveProperty<IItemListNodeLargeViewModel>();

            // Null items are replaced before the nodes are built, so both nodes always have an
            // item to show.
            _firstItem = SetItemNode(itemNeedFirst, RecoveryType.Small);
            _itemNeedFirst.Value = new ItemListNodeLargeViewModel(_firstItem, false);
            _secondItem = SetItemNode(itemNeedSecond, RecoveryType.Large);
            _itemeNeedSecond.Value = new ItemListNodeLargeViewModel(_secondItem, false);
        }

        public void OnClickUseButton(RecoveryType type)
        {
            // The list holds, in order, the item count, the count after one use, current AP and AP
            // after use. Small adds half of max AP using integer division: 3 items, 10 AP and a
            // max of 25 give [3, 2, 10, 22].
            var showPopupData = new List<int>();
            _type = type;

            if (type == RecoveryType.Small)
            {
                showPopupData.Add((int) _firstItem.Count);
                showPopupData.Add((int) _firstItem.Count - 1);
                showPopupData.Add(_haveAp.Value);
                showPopupData.Add(_haveAp.Value + _maxAp.Value/2);
                _showPopupDataSubject.OnNext(showPopupData);
            }
            else
            {
                showPopupData.Add((int) _secondItem.Count);
                showPopupData.Add((int) _secondItem.Count - 1);
                showPopupData.Add(_haveAp.Value);
                // Large adds the full max AP, so the same figures give [3, 2, 10, 35]; the sum is
                // not capped at max AP. With a zero-count item, the second entry is -1.
                showPopupData.Add(_haveAp.Value + _maxAp.Value);
                _showPopupDataSubject.OnNext(showPopupData);
            }
        }

        public IObservable<List<int>> ShowPopup
        {
            get { return _showPopupDataSubject; }
        }

        public void OnClickShopButton()
        {
            var activeScene = SceneManager.GetActiveScene();
            var sceneName = activeScene.name;
            // Only the scene names OutGame and InGame are handled; in any other scene the click
            // has no effect.
            switch (sceneName)
            {
                case "OutGame":
                    TransitionToShopMain();
                    break;
                case "InGame":
                    // In game, the out-game scene is loaded first while keeping the current page,
                    // and the shop transition runs only after loading completes.
                    var shortLoadingObject = LoadingShortTransition.StartLoading(true);
                    SceneDirector.LoadOutGameSceneWithoutClearCurrentPage()
                        .DoOnCompleted(() =>
                        {
                            LoadingShortTransition.EndLoading(shortLoadingObject);
                            TransitionToShopMain();
                        }).Subscribe();
                    break;
            }
        }

        private void TransitionToShopMain()
        {
            var transition = PageRouter.Instance.GetTransition<ShopMainTransition>();
            PopupController.Instance.CloseAllStartAsCoroutine();
            TransitionController.Instance.Transition(transition);
        }


        public void OnClickApRecoveryConfirmButton()
        {
            LoadingShortTransition.StartLoading(true);
            // Recovers AP with the type stored by the last use click, then fetches the item list
            // so that the item nodes show the updated counts.
            ConsumablePointData.Instance.RecoveryAPModel(_type)
                .SelectMany(_ => HavingItemComponent.Instance.GetItemList())
                .Subscribe(itemList =>
                {
                    LoadingShortTransition.EndLoading();
                    //アイテムの獲得値が更新されるのをもってAPを回復されたことを表現するという暫定措置
                    var itemDataFirst = itemList
                        .FirstOrDefault(d => ITEM_FIRST_NEED_IDS.Any(x => x == d.ID));
                    var firstItem = SetItemNode(itemDataFirst, RecoveryType.Small);

                    _itemNeedFirst.Value = new ItemListNodeLargeViewModel(firstItem, false);

                    var itemDataSecond = itemList
                        .FirstOrDefault(d => ITEM_SECOND_NEED_IDS.Any(x => x == d.ID));
                    var secondItem = SetItemNode(itemDataSecond, RecoveryType.Large);

                    _itemeNeedSecond.Value = new ItemListNodeLargeViewModel(secondItem, false);

                    // Compares the quest cost with the AP currently held in _haveAp, which the
                    // constructor's subscription keeps up to date. The branch taken decides which
                    // sound plays and which popups close.
                    if (_consumeAp > _haveAp.Value)
                    {
                        SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound
                            (CommonSoundType.CommonSE1);
                        PopupController.Instance.CloseStartAsCoroutine();
                    }
                    else
                    {
                        //AP不足ポップアップを要素無しで表示
                        SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(
                            CommonSoundType.CommonSE3);
                        var shortageTransition = PopupController.Instance.GetTransition<ApShortageTransition>();
                        PopupController.Instance.CloseSelectStartAsCoroutine(shortageTransition, true);
                    }
                }, ex =>
                {
                    // On error, loading ends and the error is logged; the item nodes keep their
                    // old values.
                    LoadingShortTransition.EndLoading();
                    Debug.LogError("AP回復エラー" + ex);
                });
        }

        private Item SetItemNode(Item itemData, RecoveryType type)
        {
            // Turns a missing item into an Item with count 0 and a zero DateTime, built from fixed
            // master data: entry 51 for Small, entry 50 otherwise. A non-null item is returned
            // unchanged.
            if (itemData == null)
            {
                if (type == RecoveryType.Small)
                {
                    var magHalf =
                        new MasterData(51, new ResourceID("Itm0005"),
                            "ハーフエネポット",
                            "飲むと活力が湧くドリンク。APが最大値の50%回復する。（APは最大値を超えて回復します)",
                            Category.HavingItems, 0);
                    return new Item(magHalf, 0, new System.DateTime(0));

                }

                var mag =
                    new MasterData(50, new ResourceID("Itm0004"), "エネポット",
                        "飲むと活力が湧くドリンク。APが最大値の100%回復する。（APは最大値を超えて回復します)",
                        Category.HavingItems, 0);
                return new Item(mag, 0, new System.DateTime(0));
            }
            return itemData;
        }
    }
}

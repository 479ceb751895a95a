/*
 * Handles the popup for a quest that needs a key: it shows the required key item and offers to
 * open the quest with that key or go to the shop. Opening shows a loading indicator, asks the
 * quest condition to open the quest group, then refreshes the held dungeon keys. Only after that
 * refresh ends does it close the popup and hide the loading indicator.
 */
using System;
using Program.Scripts.Domains.Item;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.Quest.QuestBattle;
using Program.Scripts.Exceptions;
using Program.Scripts.Extensions;
using UI.Scripts.Interfaces.Item;
using UI.Scripts.Interfaces.Quest;
using UI.Scripts.PageTransitions;
using UI.Scripts.Parts;
using UI.Scripts.Popup;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;
using Unit = UniRx.Unit;

namespace UI.Scripts.PageViewModels.Quest
{
    public class ChallengeDisableQuestViewModel : IChallengeDisableQuestViewModel
    {
        private readonly QuestGroupID _questGroupId;
        private readonly DungeonKeyNodeLargeViewModel _dungeonKeyNodeLargeViewModel;

        public ChallengeDisableQuestViewModel(QuestGroupID questGroupId, Program.Scripts.Domains.Item.QuestOpenItem.KeyType keyType)
        {
            _questGroupId = questGroupId;
            _dungeonKeyNodeLargeViewModel = new DungeonKeyNodeLargeViewModel(keyType);
        }

        public IItemListNodeLargeViewModel ItemListNodeLargeViewModel => _dungeonKeyNodeLargeViewModel;

        public void OnClickYesButton()
        {
            var loadingObject = LoadingShortTransition.StartLoading(true);

            QuestCondition.Instance
                .OpenQuestByKey(_questGroupId)
                .Subscribe(_ =>
                {
                    // CatchIgnore turns any refresh error into a plain completion. The completion
                    // handler therefore still closes the popup and ends loading even when the key
                    // refresh fails.
                    ConsumableKeyData.Instance.RefleshDungeonKeys()
                        .CatchIgnore((Exception exception) =>{})
                        .Subscribe(x => {},
                            e => {},
                            () =>
                            {
                                PopupController.Instance.CloseStartAsCoroutine();
                                LoadingShortTransition.EndLoading(loadingObject);
                            });
                }, ex =>
                {
                    Debug.LogException(ex);

                    // When opening fails, the error is wrapped in a quest operation exception for
                    // the error popup.
                    ErrorPopupController.ShowErrorPopup(new QuestOperationException(ex));
                });
        }

        public void OnClickShopButton()
        {
            var transition = SingletonMonoBehaviour<PageRouter>.Instance.GetTransition<PageTransitions.Shop.ShopMainTransition>();
            SingletonMonoBehaviour<TransitionController>.Instance.Transition(transition);
        }
    }
}

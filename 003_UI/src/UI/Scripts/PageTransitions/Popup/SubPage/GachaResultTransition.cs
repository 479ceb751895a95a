/*
 * Prepares the gacha result list page. LoadAsync loads, in parallel behind a loading layer, the
 * thumbnails and icons the list shows for characters, equipment and items. BindLoadedModels binds
 * a GachaResultViewModel. When the result has new characters, it hides the list until a
 * first-available-character popup for them is closed. BindData takes the visual view model first
 * and the result second, the opposite order from the animation transition.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Gacha;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Gacha;
using UI.Scripts.Parts;
using UI.Scripts.PageTransitions.Present;
using UI.Scripts.PageViewModels.Gacha;
using UI.Scripts.Route;
using UI.Scripts.SubPage.Gacha;
using UnityEngine;
using UniRx;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    public class GachaResultTransition : CommonSubPageTransition
    {
        private ReceivedGachaResult _receivedGachaResultList;
        private IGachaVisualViewModel _gachaVisualViewModel;

        public GachaResultTransition() { }

        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;
            
            #region 結果画面に必要なデータのリソース取得

            // Thumbnail IDs come from every obtained character, equipment and item, not only new
            // ones.
            var characterResourceIDs = 
                _receivedGachaResultList.ListCharacters.Select(chara => chara.ResourceID.Value);
            
            var equipmentResourceIDs =
                _receivedGachaResultList.ListEquips.Select(equip => equip.EquipmentResourceId);
            
            var itemResourceIDs =
                _receivedGachaResultList.ListItems.Select(item => item.ResourceID);

            // Unlike the animation page, this waits for thumbnail-sized character and equipment
            // images plus unit type and equipment type icons, with grade icons that have a
            // background.
            yield return AsyncWork.WaitingWorksWithLoadingLayer(
                Observable.WhenAll(
                    CommonIconLoader.LoadNewIconForCommonThumbnailImage().AsUnitObservable(),
                    CommonGradeImageLoader.LoadGradeIconsWithBG(),
                    CommonCharacterThumbnailLoader.Load(characterResourceIDs),
                    CommonIconLoader.LoadUnitTypeIconImages(),
                    CommonEquipmentThumbnailLoader.Load(equipmentResourceIDs),
                    CommonIconLoader.LoadEquipmentTypeIconImages(),
                    CommonItemThumnailLoader.Load(itemResourceIDs))
                    .ToYieldInstruction());

            #endregion

            _loading.Value = false;
        }

        public override void BindLoadedModels()
        {
            var pageView = PageInstance.GetComponent<GachaResultView>();
            var viewModel = new GachaResultViewModel(_receivedGachaResultList, _gachaVisualViewModel);
            pageView.Bind(viewModel);
            
            // A null or empty NewCharacters list skips the popup, so the result list stays visible
            // at once.
            if (_receivedGachaResultList.NewCharacters != null && _receivedGachaResultList.NewCharacters.Count > 0)
            {
                // The list is hidden before the popup transition starts. The CloseAsObservable
                // subscription turns it back on when that popup closes.
                pageView.gameObject.SetActive(false);
                
                var transition = PopupController.Instance.GetTransition<SubPageFirstAvailableCharaTransition>();
                transition.SetNewCharacters(_receivedGachaResultList.NewCharacters);
                TransitionController.Instance.Transition(transition);
                transition.CloseAsObservable().Subscribe(_ => {
                    pageView.gameObject.SetActive(true);
                });
            }
        }
        
        public void BindData(IGachaVisualViewModel gachaVisualViewModel, ReceivedGachaResult receivedGachaResultList)
        {
            _receivedGachaResultList = receivedGachaResultList;
            _gachaVisualViewModel = gachaVisualViewModel;
        }
    }
}

/*
 * Prepares the gacha animation page for a received gacha result. BindData stores the result and
 * the gacha visual view model. LoadAsync first loads a rarity card sprite for every gacha result,
 * one at a time. It then loads, in parallel behind a loading layer, icons, character images,
 * equipment images, item thumbnails, gacha voices for newly obtained characters, and refreshed
 * held data. BindLoadedModels passes the view model and the sprite dictionary to the view.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Item;
using Program.Scripts.Domains.Gacha;
using Program.Scripts.Domains.MyData;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Gacha;
using UI.Scripts.PageViewModels.Gacha;
using UI.Scripts.Parts;
using UI.Scripts.SubPage;
using UI.Scripts.SubPage.Gacha;
using UnityEngine;
using UniRx;
using UI.Scripts.Voice;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    public class GachaAnimationDesignatedTransition : CommonSubPageTransition
    {
        private ReceivedGachaResult _receivedGachaResultList;
        private IGachaVisualViewModel _gachaVisualViewModel;
        /// <summary>
        /// Maps a rarity card image ID to its sprite. The dictionary is created once and kept
        /// across loads, and equal IDs share one entry because the indexer overwrites it.
        /// </summary>
        private readonly Dictionary<string, Sprite> _rarityCardSprites;

        public GachaAnimationDesignatedTransition() {
            _rarityCardSprites = new Dictionary<string, Sprite>();
        }

        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;
            
            foreach (var result in _receivedGachaResultList.GachaResults)
            {
                var resourceId = result.RarityCardImageID;
                // Each load is awaited before the next one starts, and the sprite is stored only
                // if the loader emits one.
                yield return GachaRarityCardImageLoader.Load(resourceId)
                    .StartAsCoroutine(sprite => _rarityCardSprites[resourceId] = sprite);
            }
            
            #region 結果画面に必要なデータのリソース取得

            // These Select queries are lazy, so the IDs are read from the result only when the
            // loaders enumerate them.
            var characterResourceIDs = 
                _receivedGachaResultList.ListCharacters.Select(chara => chara.ResourceID.Value);
            var equipmentResourceIDs =
                _receivedGachaResultList.ListEquips.Select(equip => equip.EquipmentResourceId);
            var itemResourceIDs =
                _receivedGachaResultList.ListItems.Select(item => item.ResourceID);
            // Voices are fetched only for newly obtained characters, while images cover every
            // listed character.
            var characterVoiceResourceIDs =
                _receivedGachaResultList.NewCharacters.Select(x => x.ResourceID);

            // WhenAll finishes only after every load has completed, so the page is bound with all
            // images and voices in place.
            yield return AsyncWork.WaitingWorksWithLoadingLayer(
                Observable.WhenAll(
                    CommonIconLoader.LoadNewIconImage().AsUnitObservable(),
                    CommonGradeImageLoader.LoadGradeIconsWithoutBG(),
                    CharacterImageLoader.Load(characterResourceIDs),
                    PageInnerEquipmentImageLoader.Load(equipmentResourceIDs),
                    CommonItemThumnailLoader.Load(itemResourceIDs),
                    CharacterVoiceLoader.DownloadVoices(characterVoiceResourceIDs, (int)CharaVoiceType.Gacha),
                    HavingData.Instance.RefreshHavingData())
                    .ToYieldInstruction());

            #endregion

            _loading.Value = false;
        }

        public override void BindLoadedModels()
        {
            var pageView = PageInstance.GetComponent<GachaAnimationDesignatedView>();
            var viewModel = new GachaAnimationDesignatedViewModel(_receivedGachaResultList, _gachaVisualViewModel);
            pageView.Bind(viewModel, _rarityCardSprites);
        }
        
        public void BindData(ReceivedGachaResult receivedGachaResultList, IGachaVisualViewModel gachaVisualViewModel)
        {
            _receivedGachaResultList = receivedGachaResultList;
            _gachaVisualViewModel = gachaVisualViewModel;
        }
    }
}

/*
 * Loads the data and images for the unit list page and binds them to a CharacterListViewModel. The
 * first stage fetches the owned characters, parties and equipment in parallel, and also loads the
 * player's own game user into the shared MyData.GameUser. The second stage loads the thumbnails
 * and icons for the characters that were fetched. Each loader logs its errors with
 * Debug.LogException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Character;
using Program.Scripts.Components.Equipment;
using Program.Scripts.Components.GameUser;
using Program.Scripts.Components.Party;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.MyData;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Page.Character;
using UI.Scripts.PageViewModels.Character;
using UI.Scripts.PageViewModels.Equipment;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions.Unit
{
    public class UnitListTransition : PageTransition
    {
        /// <summary>
        /// ロードしたモデル
        /// </summary>
        List<Character> _loadedModels;

        /// <summary>
        /// ロードしたパーティ
        /// </summary>
        List<Program.Scripts.Domains.Party.Party> _parties;

        /// <summary>
        /// ロードした装備リスト
        /// </summary>
        Equipments _equipments;

        public override System.Collections.IEnumerator LoadAsync()
        {
            _loading.Value = true;

            // Every loader only stores its result in a field or in MyData, so the order in which
            // they finish does not matter.
            yield return Observable.WhenAll
            (
                LoadHavingCharacterList(),
                LoadParty(),
                LoadEquipments(),
                LoadGameUser()
            ).ToYieldInstruction().WaitingWorksWithLoadingLayer();

            // Distinct keeps a thumbnail that several characters share from being requested more
            // than once.
            var characterThumbnailResourceIDs = _loadedModels
                .Select(character => character.ResourceID.Value)
                .Distinct();
            
            // サムネイル等のロード
            yield return Observable.WhenAll
            (
                CommonCharacterThumbnailLoader.Load(characterThumbnailResourceIDs),
                CommonGradeImageLoader.LoadGradeIconsWithBG(),
                CommonIconLoader.LoadUnitTypeIconImages(),
                CommonIconLoader.LoadLockIcon().AsUnitObservable(),
                CommonIconLoader.LoadNewIconForCommonThumbnailImage().AsUnitObservable(),
                CommonIconLoader.LoadInOrganizationIcon().AsUnitObservable()
            ).ToYieldInstruction().WaitingWorksWithLoadingLayer();

            _loading.Value = false;
        }
        
        /// <summary>
        /// This uses the fields filled by LoadAsync, so it must run only after LoadAsync has
        /// completed.
        /// </summary>
        public override void BindLoadedModels()
        {
            var view = PageInstance.GetComponent<CharacterListView>();
            var viewModel = new CharacterListViewModel(
                _loadedModels,
                _parties,
                _equipments);
            
            view.Bind(viewModel);
        }
        
        private IObservable<UniRx.Unit> LoadHavingCharacterList()
        {
            return GetHavingCharacterComponent.Instance.GetHavingCharacterListNoCache()
                .Do(listCharacters =>
                {
                    _loadedModels = listCharacters;
                    // SeeCharacters is subscribed on its own here and is not part of the returned
                    // observable, so LoadAsync does not wait for it. Any error from it is only
                    // logged.
                    GetHavingCharacterComponent.Instance.SeeCharacters(_loadedModels).Subscribe(_ => { }, Debug.LogException);
                }, Debug.LogException)
                .AsUnitObservable();
        }

        private IObservable<UniRx.Unit> LoadParty()
        {
            return PartyComponent.Instance.GetList()
                .Do(listParties =>
                {
                    _parties = listParties;
                }, Debug.LogException)
                .AsUnitObservable();
        }

        private IObservable<UniRx.Unit> LoadEquipments()
        {
            return HavingEquipmentComponent.Instance.GetEquipmentList()
                .Do(equipments => { _equipments = equipments; }, Debug.LogException)
                .AsUnitObservable();
        }

        private IObservable<UniRx.Unit> LoadGameUser()
        {
            return GameUserComponent.Instance.FindMyself()
                .Do(gameUser =>
                {
                    // This writes the player's data into the shared MyData, where code outside
                    // this page can read it.
                    MyData.GameUser = gameUser;
                }, Debug.LogException)
                .AsUnitObservable();
        }
    }
}

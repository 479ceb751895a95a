/*
 * Prepares the partner-character settings page. Bind stores the current partner, the
 * profile-update subject and the change observer. LoadAsync fetches owned characters, the
 * possession maximum and main currency in parallel. It then loads character thumbnails, grade and
 * type icons, the partner icon and the full image of the current partner. BindLoadedModels passes
 * the stored partner, the character list and both observers to the view model. Bind has to come
 * before LoadAsync, which reads the partner's resource ID.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Common;
using UI.Scripts.PageViewModels.Profile;
using Program.Scripts.Components.Character;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Quest.QuestBattle;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.SubPage.UserProfile;
using UniRx;
using UnityEngine;
using Program.Scripts.Domains.MyData;

namespace UI.Scripts.PageTransitions.Profile
{
    using Unit = UniRx.Unit;
    /// <summary>
    /// パートナーキャラ設定画面のトランジションクラス
    /// </summary>
    public class PartnerCharaConfigurationTransition : CommonSubPageTransition
    {
        private CharacterDetail _partnerData;
        private Subject<Unit> _updateProfile;
        private List<Character> _characterList;
        private IObserver<Unit> _partnerCharaChanged;

        /// <summary>
        /// 初めてロードする
        /// </summary>
        /// <returns></returns>
        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;
            // Paired with EndLoading at the end of LoadAsync, so the short loading overlay covers
            // both waits.
            LoadingShortTransition.StartLoading();

            yield return AsyncWork.WaitingWorksWithLoadingLayer(Observable.WhenAll(
                LoadHavingCharacter(),
                HavingData.Instance.RefreshMaxPossession(),
                ConsumableCurrencyData.Instance.RefleshMainCurrency()
            ).ToYieldInstruction());

            // Duplicate resource IDs are dropped so each thumbnail is requested once.
            var characterThumbnailResourceIDs = _characterList
                .Select(character => character.ResourceID.Value).Distinct();

            // With no partner set, the ID is null, and that null is passed to the full-image
            // loader as is.
            var partnerCharacterResourceID = _partnerData != null ? _partnerData.Character.ResourceID.Value : null;
            yield return AsyncWork.WaitingWorksWithLoadingLayer(Observable.WhenAll(
                CommonCharacterThumbnailLoader.Load(characterThumbnailResourceIDs),
                CommonGradeImageLoader.LoadGradeIcons(),
                CommonIconLoader.LoadUnitTypeIconImages(),
                CommonIconLoader.LoadPartnerIconImage().AsUnitObservable(),
                MyPageCharacterImageLoader.LoadFullCharacter(partnerCharacterResourceID).AsUnitObservable()
                ).ToYieldInstruction()
            );



            LoadingShortTransition.EndLoading();
            _loading.Value = false;
        }
        
        /// <summary>
        /// 所持キャラを取得する
        /// </summary>
        private IObservable<Unit> LoadHavingCharacter()
        {
            return GetHavingCharacterComponent.Instance.GetHavingCharacterList()
                .Do(characterList =>
                    {
                        _characterList = characterList;


                        // Started with Subscribe and not awaited, so LoadAsync carries on without
                        // waiting for it.
                        GetHavingCharacterComponent.Instance.SeeCharacters(_characterList).Subscribe();
                    }
                    , ex =>
                    {
                        // The failure is logged with its message and then rethrown.
                        Debug.LogError("Failed to get character list:" + ex.Message);
                        throw ex;
                    }).AsUnitObservable();
        }

        /// <summary>
        /// モデルデータをView側に渡す
        /// </summary>
        public override void BindLoadedModels()
        {
            var view = _pageInstance.GetComponent<PartnerCharaConfigurationView>();
            var viewModel = new PartnerCharaConfigurationViewModel(_partnerData,_characterList, _updateProfile, _partnerCharaChanged);
            view.Bind(viewModel);
        }

        /// <summary>
        /// Call before LoadAsync; partnerData may be null, which LoadAsync handles when choosing
        /// the partner image ID.
        /// </summary>
        public void Bind(CharacterDetail partnerData,Subject<Unit> updateProfile,IObserver<Unit> mypageCharaChangedObserver)
        {
            _partnerData = partnerData;
            _updateProfile = updateProfile;
            _partnerCharaChanged = mypageCharaChangedObserver;
        }
    }
}

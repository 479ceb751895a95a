/*
 * Builds the evolution confirm screen from the store's selected evolution information and handles
 * the cancel and confirm buttons. Its display streams map each emitted information object to
 * parameters, gold cost, material rows, the evolvable flag and the slide list. Confirming checks
 * gold first and then materials. A shortfall plays a common sound and opens a popup. Otherwise the
 * evolution voice plays and the store performs the evolution. Cancel sends the page back to
 * selection and clears the selected character.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character.Evolution;
using UI.Scripts.Interfaces.Character.Evolution;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Quest;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Voice;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Character.Evolution
{
    public class CharacterEvolutionConfirmViewModel : ICharacterEvolutionConfirmViewModel
    {
        private readonly CharacterEvolutionStateStore _stateStore;

        /// <summary>
        /// Popup IDs handed to the common popup helpers. The gold popup opens and closes with a
        /// formatted body, and the material popup offers a button choice.
        /// </summary>
        private const int NOT_ENOUGH_EVOLUTION_GOLD_POPUP_ID = 53;
        private const int NOT_ENOUGH_EVOLUTION_MATERIAL_POPUP_ID = 55;
        private const int SHOP_GOLD_TOGGLE = 2;
        /// <summary>
        /// Compared with the selected information's Grade. When the grade equals 7, the
        /// last-evolution voice plays instead of the regular evolution voice.
        /// </summary>
        private const int MAXIMUM_GRADE = 7;

        public CharacterEvolutionConfirmViewModel(CharacterEvolutionStateStore stateStore)
        {
            _stateStore = stateStore;
        }

        /// <summary>
        /// Each of these properties builds a new Select over SelectCharaEvolutionInformation on
        /// every access, so each subscriber maps every emission separately. For example,
        /// RequierdMaterialList creates fresh material view models for each emission and each
        /// subscriber.
        /// </summary>
        public IObservable<BaseCharacterParameter> BaseCharaParameter =>
            _stateStore.SelectCharaEvolutionInformation.Select(x => x.CreateBaseParameter());

        public IObservable<int> RequiredGoldAmount =>
           _stateStore.SelectCharaEvolutionInformation.Select(x => x.RequreGold);

        public IObservable<List<ICharacterEvolutionRequierdMaterialViewModel>> RequierdMaterialList => _stateStore.SelectCharaEvolutionInformation
            .Select(x => x.CreateRequireMaterialViewModels());

        public IObservable<bool> CanEvolved =>
            _stateStore.SelectCharaEvolutionInformation.Select(x => x.CanEvolved);

        public IObservable<Interfaces.Character.ISlideListRViewModel> SlideListRViewModel =>
            _stateStore.SelectCharaEvolutionInformation.Select(x =>x.CreateSlideListViewModel());

        public void OnClickCancelButton()
        {
            // Signals the return to the selection page, which CharacterEvolutionViewModel forwards
            // as ReturnSelectBaseChara. It then clears the selected character by pushing null into
            // the selection observer.
            _stateStore.ReturnToSelectPage.OnNext(Unit.Default);
            _stateStore.CharacterSelectObserver.OnNext(null);
        }

        public void OnClickDeterminationButton()
        {
            // Without a current selection the button does nothing.
            if (_stateStore.CurrentSelectInfomation == null)
            {
                return;
            }
            // Gold is checked before materials, so when both are short only the gold popup
            // appears.
            if (_stateStore.CurrentSelectInfomation.IsGoldNotEnough())
            {
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
                // First() takes the popup sequence's first result and ends the subscription.
                // Errors are sent to the Unity log.
                Observable.ReturnUnit()
                        .OpenAndCloseCommonPopup(NOT_ENOUGH_EVOLUTION_GOLD_POPUP_ID,
                            t => t.FormatBodyText("進化"))
                        .First()
                        .Subscribe(_ => { }, Debug.LogException);
                return;
            }
            if (_stateStore.CurrentSelectInfomation.IsMaterialNotEnough())
            {
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
                PopupController.Instance.ObservableCommonPopupSelectButton(NOT_ENOUGH_EVOLUTION_MATERIAL_POPUP_ID)
                    .Subscribe(select =>
                    {
                        // The popup closes for either button. Only Button2 leads to the special
                        // quest page: chapter 10001 is set as the default before the transition
                        // runs.
                        PopupController.Instance.CloseStartAsCoroutine();
                        if (select == SelectType.Button2)
                        {
                            SingletonMonoBehaviour<PageRouter>.Instance
                                .GetTransition<QuestSpQuestTransition>().SetDefaultChapterID(new Program.Scripts.Domains.World.Chapter.ID(10001));
                            SingletonMonoBehaviour<PageRouter>.Instance.DoTransition<QuestSpQuestTransition>(false);
                        }
                    });
                return;
            }
            var soundType = CharaVoiceType.UnitEvolution;
            if (_stateStore.CurrentSelectInfomation.Grade == MAXIMUM_GRADE)
            {
                soundType = CharaVoiceType.UnitLastEvolution;
            }
            // The voice starts before DoEvolution is called, and only after both shortage checks
            // have passed.
            CharaVoicePlayer.PlayVoice(soundType, _stateStore.CurrentSelectInfomation.ResourceID, 1);

            _stateStore.DoEvolution();
        }
    }
}

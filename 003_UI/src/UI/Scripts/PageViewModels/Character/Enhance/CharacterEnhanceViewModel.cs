/*
 * Runs a three-stage character enhancement screen (choose base, choose materials, confirm) on top
 * of a shared state store, where the current stage decides which thumbnail list, sort name and
 * sort order reach the view. Each stage change pushes the current sort filter or the confirm
 * subject again, so the screen refreshes when it enters a stage. Taps on material thumbnails come
 * back through one subject that adds or removes a character from the selection, refusing additions
 * at ten or once the predicted level is already at max. The predicted level, progress rate and
 * remaining experience are derived from the base character, the total material experience and the
 * grade's experience table. Pressing enhance may show an equipment warning first, then either a
 * lock or grade confirmation popup or a direct call to DoEnhance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Interfaces.Character.Enhance;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.SubTutorial;
using UI.Scripts.Parts;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.PageTransitions.Unit;
using UI.Scripts.PageViewModels.Common;
using UI.Scripts.PageViewModels.SubTutorial;
using UI.Scripts.PageViewModels.UnitPage.SortFilter;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Parts.PartsViewModels.Common;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UniRx;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.Enhance;
using Program.Scripts.Domains.Character.CharacterSortFilter;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Extensions;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Character.Enhance
{
    /// <summary>
    /// キャラ強化が持つ各部品状態を操作するロジック
    /// </summary>
    public class CharacterEnhanceViewModel : ICharacterEnhanceViewModel
    {
        /// <summary>
        /// 強化メタリアルとして選択可能の最大キャラ数
        /// </summary>
        private const int MAXIMAM_SELECT_CHARACTER = 10;

        /// <summary>
        /// 素材のキャラに装着している装備品は失われますの確認ポップアップ遷移先
        /// </summary>
        private const int EQUIPMENT_LOST_POPUP = 52;

        /// <summary>
        /// ゴールドが足りないポップアップ遷移先
        /// </summary>
        private const int NOT_ENOUGH_GOLD_POPUP = 53;

        /// <summary>
        /// 経験値が最大ポップアップ遷移先
        /// </summary>
        private const int EXPERIANCE_ENOUGH_POPUP = 54;

        /// <summary>
        /// Holds all screen state shared with thumbnails and popups; besides this store, the view
        /// model keeps only the tap subject and the level-max cache.
        /// </summary>
        private readonly CharacterEnhanceStateStore _stateStore;
        /// <summary>
        /// Handed to every material thumbnail, so each thumbnail tap comes back to the toggle
        /// handler subscribed in the constructor.
        /// </summary>
        private readonly Subject<Program.Scripts.Domains.Character.Character> _materialSelectSubject;

        /// <summary>
        /// All subscriptions made here are disposed with parent, so they live only as long as that
        /// GameObject.
        /// </summary>
        public CharacterEnhanceViewModel(
            CharacterEnhanceStateStore stateStore,
            GameObject parent)
        {
            _stateStore = stateStore;
            // The next line reads _isLevelMax, which builds the cached reactive property now and
            // ties its disposal to parent before any tap needs its Value.
            _materialSelectSubject = new Subject<Program.Scripts.Domains.Character.Character>();
            ((IDisposable)_isLevelMax).AddTo(parent);

            #region Rxメゾット

            // Checks for removal before the cap, so a selected character can still be deselected
            // when ten are chosen. An addition is refused while the predicted level with the
            // current selection is already at max.
            _materialSelectSubject.Subscribe(character =>
            {
                if (_stateStore.SelelectCharacterCollection.Contains(character))
                {
                    SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(SoundTypeCommon.CommonSE6);
                    _stateStore.SelelectCharacterCollection.Remove(character);
                }
                else if (_stateStore.SelelectCharacterCollection.Count >= MAXIMAM_SELECT_CHARACTER)
                {
                    // At the cap the tap is dropped with no sound and no popup.
                    return;
                }
                else
                {
                    // Reads the current cached value, so once the chosen materials reach max level
                    // the new character is not added and popup 54 opens; any button closes it.
                    if (_isLevelMax.Value)
                    {
                        SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(SoundTypeCommon.CommonSE1);
                        PopupController.Instance.ObservableCommonPopupSelectButton(EXPERIANCE_ENOUGH_POPUP)
                            .Subscribe(_ =>
                            {
                                PopupController.Instance.CloseStartAsCoroutine();
                            });
                    }
                    else
                    {
                        SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(SoundTypeCommon.CommonSE5);
                        _stateStore.SelelectCharacterCollection.Add(character);
                    }
                }
            }).AddTo(parent);

            // Pushing the current filter value again makes its subscribers run once more on
            // entering a stage, even though the filter itself did not change.
            _stateStore.Stage.Subscribe(stage =>
            {
                switch (stage)
                {
                    case CharacterEnhanceState.ChoiceBase:
                        _stateStore.BaseSortFileter.OnNext(_stateStore.BaseSortFileter.Value);
                        break;
                    case CharacterEnhanceState.ChoiceMaterials:
                        _stateStore.MaterialSortFilter.OnNext(_stateStore.MaterialSortFilter.Value);
                        break;
                    case CharacterEnhanceState.ConfirmationEnhance:
                        // The confirmation stage has no filter, so it signals through
                        // ConfirmSubject instead.
                        _stateStore.ConfirmSubject.OnNext(Unit.Default);
                        break;
                }
            }).AddTo(parent);

            #endregion
        }

        /// <summary>
        /// These getters build a new view model on every read.
        /// </summary>
        public ICategoryPlateViewModel CategoryPlate => new CategoryPlateViewModel("キャラ強化");
        public ISubTutorialInvokerViewModel SubTutorialInvoker => new SubTutorialInvokerViewModel(SubTutorialPage.CharacterEnhance);
        public IPlusButtonViewModel PlusButton => new CharacterPlusButtonViewModel();

        /// <summary>
        /// Emits a display name for each stage value the store publishes.
        /// </summary>
        public IObservable<string> PageName => _stateStore.Stage.Select(x => x.ToDisplayName());

        public IObservable<int> CurrentHavingCharacterCount =>
            HavingData.Instance.HavingCharacterCount;

        public IObservable<int> MaxCharacterCapacity =>
            HavingData.Instance.MaxPossesion.Select(x => x.Character);

        /// <summary>
        /// Each source is gated on the stage value read when a list arrives, so a list that arrives
        /// for the stage not currently shown is dropped.
        /// </summary>
        public IObservable<List<ICommonCharacterThumbnailViewModel>> ShowCharacterList
        {
            get
            {
                var baseStageList =
                    _stateStore.BaseSelectCharacterList.Where(x => _stateStore.Stage.Value == CharacterEnhanceState.ChoiceBase)
                        .Select(sortedList => sortedList.Select(
                                (character) =>
                                    new EnhanceBaseCharacterThumbnailViewModel(character, _stateStore.BaseSortFileter, _stateStore.BaseSelectCharacter,
                                        _stateStore.Stage))
                            .Cast<ICommonCharacterThumbnailViewModel>()
                            .ToList());

                // Material thumbnails also get _isLevelMax and the selection list, so they can
                // show state that matches the tap handler.
                var materialStageList = _stateStore.MaterialSelectCharacterList.Where(
                        x => _stateStore.Stage.Value == CharacterEnhanceState.ChoiceMaterials)
                    .Select(sortedList => sortedList.Select(character => new EnhanceMaterialCharacterThumbnailViewModel(character,
                            _materialSelectSubject,
                            _isLevelMax,
                            _stateStore.MaterialSortFilter,
                            _stateStore.SelectCharacterListByMaterial))
                        .Cast<ICommonCharacterThumbnailViewModel>()
                        .ToList());

                // Each emitted list is turned into fresh thumbnail view models, and both stages
                // feed the same output stream.
                return baseStageList.Merge(materialStageList);
            }
        }

        /// <summary>
        /// Opens the sort/filter popup bound to the filter of the current stage; during
        /// confirmation nothing happens.
        /// </summary>
        public void OnClickSortButton()
        {
            if (_stateStore.Stage.Value == CharacterEnhanceState.ChoiceBase)
            {
                var transition = PopupController.Instance.GetTransition<SortFilterCharacterTransition>();
                transition.Initialize(_stateStore.BaseSortFileter, CharacterSortEnums.PageType.EnchanceBaseSelect);
                SingletonMonoBehaviour<TransitionController>.Instance.Transition(transition);
            }

            if (_stateStore.Stage.Value == CharacterEnhanceState.ChoiceMaterials)
            {
                var transition = PopupController.Instance.GetTransition<SortFilterCharacterTransition>();
                transition.Initialize(_stateStore.MaterialSortFilter, CharacterSortEnums.PageType.EnhanceMaterialSelect);
                SingletonMonoBehaviour<TransitionController>.Instance.Transition(transition);
            }
        }

        /// <summary>
        /// Builds a new filter value with the chosen order and pushes it, so the stage's sorted
        /// list and SortOrder both update.
        /// </summary>
        public void OnClickSortOrder(SortOrder sortOrder)
        {
            if (_stateStore.Stage.Value == CharacterEnhanceState.ChoiceBase)
            {
                _stateStore.BaseSortFileter.OnNext(_stateStore.BaseSortFileter.Value.WithSortOrder(sortOrder, CharacterSortEnums.PageType.EnchanceBaseSelect));
            }

            if (_stateStore.Stage.Value == CharacterEnhanceState.ChoiceMaterials)
            {
                _stateStore.MaterialSortFilter.OnNext(_stateStore.MaterialSortFilter.Value.WithSortOrder(sortOrder, CharacterSortEnums.PageType.EnhanceMaterialSelect));
            }
        }

        /// <summary>
        /// Merges names from both filters with no stage gate, so the text follows whichever filter
        /// emitted last.
        /// </summary>
        public IObservable<string> SortName
        {
            get
            {
                var baseStageSortName = _stateStore.BaseSortFileter.Select(x => x.SortType.ToDisplayName());
                var materialStageSortName = _stateStore.MaterialSortFilter.Select(x => x.SortType.ToDisplayName());

                return baseStageSortName.Merge(materialStageSortName);
            }
        }

        /// <summary>
        /// Gated on the stage like ShowCharacterList, so only the visible stage's order reaches the
        /// view.
        /// </summary>
        public IObservable<SortOrder> SortOrder
        {
            get
            {
                var baseStageSortOrder = _stateStore.BaseSortFileter.Where(_ => _stateStore.Stage.Value == CharacterEnhanceState.ChoiceBase)
                    .Select(x => x.SortOrder);
                var materialStageSortOrder = _stateStore.MaterialSortFilter.Where(_ => _stateStore.Stage.Value == CharacterEnhanceState.ChoiceMaterials)
                    .Select(x => x.SortOrder);

                return baseStageSortOrder.Merge(materialStageSortOrder);
            }
        }

        /// <summary>
        /// Any non-null base selection emits once, moving the screen on to the material page.
        /// </summary>
        public IObservable<Unit> TransitionMaterialSelectPage =>
            _stateStore.BaseSelectCharacter
                .Where(x => x != null)
                .AsUnitObservable();

        /// <summary>
        /// A null base is filtered out, so the info panel keeps its last value when the base is
        /// cleared.
        /// </summary>
        public IObservable<BaseCharacterParameter> BaseCharacterInfomation =>
            _stateStore.BaseSelectCharacter
                .Where(x => x != null)
                .Select(x => new BaseCharacterParameter(x));

        #region 強化後の情報関連

        /// <summary>
        /// 強化後の情報
        /// </summary>
        private IObservable<Tuple<int, float, long>> _afterInfo =>
            _stateStore.TotalAcquisitionExperience.CombineLatest(_stateStore.BaseSelectCharacter,
                    (x, y) => x)
                .Select(x =>
                {
                    // CombineLatest only triggers recomputation; the base is read from Value so it
                    // is the latest one even if x came from the experience stream.
                    var baseChara = _stateStore.BaseSelectCharacter.Value;
                    if (baseChara == null)
                    {
                        // With no base the result is level 1, rate 0 and need 0.
                        return Tuple.Create(1, 0f, 0L);
                    }

                    var predictExperiance = baseChara.Strength.Experience + x;
                    // First and Last throw if no table matches the grade or if no threshold is at
                    // or below the predicted experience.
                    var expTable = _stateStore.CharacterExperianceTables.First(table => table.Grade == baseChara.Spec.Grade.Value);
                    // Takes the last entry whose threshold is reached. Example: thresholds 0, 100
                    // and 250 for levels 1 to 3, base experience 80 plus 120 from materials gives
                    // 200, so level 2.
                    var result = expTable.NeedExperiences.Last(tableExp => predictExperiance >= tableExp.Value);
                    var afterLevel = result.Key;
                    // Returns rate 1 and need 0 at or above max level, and also skips the lookup
                    // of the next level that would go past the table.
                    if (afterLevel >= baseChara.Strength.MaxLevel)
                    {
                        return Tuple.Create(afterLevel, 1f, 0L);
                    }

                    var afterMaxExp = expTable.NeedExperiences[afterLevel + 1];
                    var range = afterMaxExp - result.Value;
                    // Cast to float before dividing so the rate is fractional. In the example the
                    // next threshold is 250 and the range is 150, so the rate is (200 - 100) / 150
                    // ≈ 0.67 and need is 50.
                    var rate = (float)(predictExperiance - result.Value) / range;
                    var needExp = afterMaxExp - predictExperiance;
                    return Tuple.Create(afterLevel, rate, needExp);
                });


        /// <summary>
        /// キャラ強化後のレベル
        /// </summary>
        public IObservable<string> AfterLevel =>
            _afterInfo.Select(x =>
            {
                // With no base the label shows "0".
                if (_stateStore.BaseSelectCharacter.Value == null)
                {
                    return "0";
                }

                bool levelMax = x.Item1 >= _stateStore.BaseSelectCharacter.Value.Strength.MaxLevel;
                // The number is wrapped in red color tags when the predicted level is below max.
                string text = levelMax ? "Lv{0}" : "<color=red>Lv{0}</color>";
                return string.Format(text, x.Item1);
            });

        /// <summary>
        /// キャラ強化後でレベルがマックスかどうか
        /// </summary>
        private ReactiveProperty<bool> _isLevelMaxCache;

        /// <summary>
        /// Built once on first read; the ReactiveProperty keeps the latest value so the tap handler
        /// can read it synchronously. The constructor ties its disposal to parent.
        /// </summary>
        private IReadOnlyReactiveProperty<bool> _isLevelMax =>
            _isLevelMaxCache ?? (_isLevelMaxCache = _afterInfo
                .Select(x =>
                {
                    if (_stateStore.BaseSelectCharacter.Value == null)
                    {
                        return false;
                    }

                    // Uses the same comparison as AfterLevel, so the label color and the selection
                    // block agree.
                    return x.Item1 >= _stateStore.BaseSelectCharacter.Value.Strength.MaxLevel;
                })
                .ToReactiveProperty());

        /// <summary>
        /// キャラ強化後でレベルがマックスかどうか
        /// </summary>
        public IObservable<bool> IsLevelMax =>
            _isLevelMax;

        /// <summary>
        /// Ranges from 0 to 1, and is 1 at max level.
        /// </summary>
        public IObservable<float> ExpRate =>
            _afterInfo.Select(x => x.Item2);

        /// <summary>
        /// The long remaining experience is narrowed to int for display.
        /// </summary>
        public IObservable<int> NeedExp =>
            _afterInfo.Select(x => (int)x.Item3);

        public IObservable<int> AcquisitionExp =>
            _stateStore.TotalAcquisitionExperience.Select(x => (int)x);

        #endregion

        /// <summary>
        /// Gold is read only when the required total changes, so the red marking is not updated
        /// when only the held gold changes.
        /// </summary>
        public IObservable<string> RequireGoldGold =>
            _stateStore.TotalRequireGold.Select(x =>
            {
                bool notEnoughGold = x > ConsumableCurrencyData.Instance.Gold.Value.Value;
                string text = notEnoughGold ? "<color=red>{0}</color>" : "{0}";
                return string.Format(text, x);
            });

        /// <summary>
        /// DistinctUntilChanged lets through only switches between an empty and a non-empty
        /// selection, not every count change.
        /// </summary>
        public IObservable<bool> IsSelectAnyMaterial =>
            _stateStore.SelelectCharacterCollection.ObserveCountChanged()
                .Select(x => x > 0)
                .DistinctUntilChanged();

        /// <summary>
        /// Only the stage changes here; the material selection is left as it is.
        /// </summary>
        public void OnClickReselectBase()
        {
            _stateStore.Stage.OnNext(CharacterEnhanceState.ChoiceBase);
        }

        /// <summary>
        /// 素材選択中でリセット
        /// </summary>
        public void OnClickMaterialSelectReset()
        {
            // Empties the selection, which updates IsSelectAnyMaterial and the material
            // thumbnails.
            _stateStore.SelelectCharacterCollection.Clear();
        }

        /// <summary>
        /// 素材選択中であってゴールドが足りてれば強化確認へ
        /// </summary>
        public void OnClickMaterialSelectDecide()
        {
            // Uses the same comparison as RequireGoldGold. First takes one popup result, and an
            // error is logged rather than thrown.
            if (_stateStore.TotalRequireGold.Value > ConsumableCurrencyData.Instance.Gold.Value.Value)
            {
                UniRx.Observable.ReturnUnit()
                    .OpenAndCloseCommonPopup(NOT_ENOUGH_GOLD_POPUP, t => { t.FormatBodyText("強化"); })
                    .First()
                    .Subscribe(_ => { }, Debug.LogException);
            }
            else
            {
                // Moving to this stage fires ConfirmSubject through the constructor subscription
                // and emits TransitionConfirmPage.
                _stateStore.Stage.OnNext(CharacterEnhanceState.ConfirmationEnhance);
            }
        }

        /// <summary>
        /// Emits each time the stage is set to confirmation, including a repeat of the same value.
        /// </summary>
        public IObservable<Unit> TransitionConfirmPage =>
            _stateStore.Stage.Where(x => x == CharacterEnhanceState.ConfirmationEnhance)
                .AsUnitObservable();

        /// <summary>
        /// Builds read-only confirmation thumbnails from the material selection list.
        /// </summary>
        public IObservable<List<ICommonCharacterThumbnailViewModel>> MaterialCharacterList =>
            _stateStore.SelectCharacterListByMaterial.Select(sortedList => sortedList.Select(
                    (character) =>
                        new EnhanceConfirmCharacterThumbnailViewModel(character))
                .Cast<ICommonCharacterThumbnailViewModel>()
                .ToList());

        /// <summary>
        /// Returns to material choice with the selection kept.
        /// </summary>
        public void OnClickConfirmCancel()
        {
            _stateStore.Stage.OnNext(CharacterEnhanceState.ChoiceMaterials);
        }

        private const string POPUP_HAS_EQUIPMENT_BODY_TEXT = "素材のキャラに装備品が装着されています。\n強化の素材にすると\n<color=yellow>素材のキャラが装着している装備品は失われます。</color>\n本当によろしいでしょうか？";

        /// <summary>
        /// 強化するボタンを押す
        /// </summary>
        public void OnClickEnhance()
        {
            // Equipment on materials is warned about first. The lock and grade checks run only
            // after the player accepts with Button2.
            if (_stateStore.IsSelectCharaHasEquipment())
            {
                //ポップアップを開く
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);

                // The warning text is set on the popup config before it opens, so the popup shows
                // this text.
                PopupController.Instance.GetCommonPopupTransition(EQUIPMENT_LOST_POPUP).Config.BodyText =
                    POPUP_HAS_EQUIPMENT_BODY_TEXT;

                PopupController.Instance.ObservableCommonPopupSelectButton(EQUIPMENT_LOST_POPUP)
                    .Subscribe(x =>
                    {
                        PopupController.Instance.CloseStartAsCoroutine();

                        // Any answer other than Button2 only closes the popup, and the selection
                        // is left unchanged.
                        if (x == SelectType.Button2)
                        {
                            CheckAndDoEnhance();
                        }
                    });
            }
            else
            {
                CheckAndDoEnhance();
            }
        }

        /// <summary>
        /// If any selected character is locked, blocked by grade or already organized, the popup
        /// bound to the store takes over the decision; otherwise enhancement runs right away with a
        /// different sound.
        /// </summary>
        private void CheckAndDoEnhance()
        {
            if (_stateStore.IsShowLockChara() || _stateStore.IsShowGradeLock() || _stateStore.IsOrganizedChara())
            {
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
                //ポップアップを開く
                var gradeLockConfirmationTransition = PopupController.Instance.GetTransition<GradeLockConfirmationCharacterEnhanceTransition>();
                // Bound before the transition so the popup can read the selection and act on the
                // store once it is shown.
                gradeLockConfirmationTransition.Bind(_stateStore);
                SingletonMonoBehaviour<TransitionController>.Instance.Transition(gradeLockConfirmationTransition);
            }
            else
            {
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE3);
                _stateStore.DoEnhance();
            }
        }

        /// <summary>
        /// Passes on the store's page-in signal for returning to the base character list.
        /// </summary>
        public IObservable<Unit> TransitionBaseCharacterList =>
            _stateStore.PageInSubject;
    }
}

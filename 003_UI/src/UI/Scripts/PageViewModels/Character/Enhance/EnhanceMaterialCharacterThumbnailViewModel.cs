/*
 * Adapts one candidate character to the common thumbnail interface for the step where enhancement
 * materials are picked. Its display state comes from streams shared with the owning page. The list
 * of chosen materials drives the selected flag, the tap number counted from 1 and the gray-out. A
 * flag telling whether the base is at max level can gray out every unchosen candidate. A tap only
 * forwards the character to the select observer, and this class makes no limit or duplicate check
 * itself. A long press shows the material popup or the character detail popup, as the confirm
 * thumbnail does, but with a different sound for materials.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.CharacterSortFilter;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.PageTransitions;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Character.Enhance
{
    public class EnhanceMaterialCharacterThumbnailViewModel : ICommonCharacterThumbnailViewModel
    {
        // 選択最大数
        private const int MAXIMAM_SELECT_CHARACTER = 10;
        
        private const int MATERIAL_DETAIL_POPUP_ID = 59;
        private const string MATERIAL_DETAIL_POPUP_BODY_FORMAT = "{0}\n{1}";
        
        private Program.Scripts.Domains.Character.Character _character;

        private IObserver<Program.Scripts.Domains.Character.Character> _selectObserver;
        /// <summary>
        /// Feeds the gray-out: true grays every unchosen candidate whatever the count.
        /// </summary>
        private IObservable<bool> _baseCharacterIsLevelMax;
        private IObservable<CharacterSortFilter> _sortObservable;
        /// <summary>
        /// Emits the chosen materials in pick order; membership uses List.Contains, so it depends
        /// on the Character's equality.
        /// </summary>
        private IObservable<List<Program.Scripts.Domains.Character.Character>> _selectCharactersObservable;

        public EnhanceMaterialCharacterThumbnailViewModel(
            Program.Scripts.Domains.Character.Character character,
            IObserver<Program.Scripts.Domains.Character.Character> selectObserver,
            IObservable<bool> baseCharacterIsLevelMax,
            IObservable<CharacterSortFilter> sortObservable,
            IObservable<List<Program.Scripts.Domains.Character.Character>> selectCharactersObservable
        )
        {
            _character = character;
            _sortObservable = sortObservable;
            _selectObserver = selectObserver;
            _selectCharactersObservable = selectCharactersObservable;
            _baseCharacterIsLevelMax = baseCharacterIsLevelMax;
        }
        public int UniqueID => _character.UniqueID.Value;
        public string ResourceID => _character.ResourceID.Value;
        public int CharacterLevel => _character.Strength.Level;
        public ICharacterParametersViewModel CharacterParameters => new CharacterParametersViewModel(_character);
        public bool IsGradeDisplay => true;
        public int Grade => _character.Spec.Grade.Value;
        public CharacterType CharacterType => _character.Group.CharacterType;
        public bool IsFriend => false;
        public IReadOnlyReactiveProperty<bool> IsLockProperty => _character.UserSettings.IsLock;
        public IObservable<bool> IsNew => Observable.Return(_character.IsNew);
        public bool IsTouchable => true;
        /// <summary>
        /// A candidate is grayed when it is not chosen and either 10 are already chosen or the base
        /// is at max level; a chosen one stays active. Example: with 10 chosen, an unchosen card
        /// gives !false &amp;&amp; (true || false) = true and a chosen one gives false.
        /// CombineLatest waits until all three streams have emitted once, and until then the
        /// property holds false. Each read builds a new subscription.
        /// </summary>
        public IReadOnlyReactiveProperty<bool> IsGrayOuted =>
            _selectCharactersObservable.Select(x => x.Contains(_character)).CombineLatest(_selectCharactersObservable.Select(x => x.Count >= MAXIMAM_SELECT_CHARACTER), _baseCharacterIsLevelMax,
                (
                    a,
                    b,
                    c
                ) => !a && (b || c)).ToReactiveProperty();
        /// <summary>
        /// Position in the pick order counted from 1, or 0 when not chosen; with [X, this, Y] it
        /// shows 2.
        /// </summary>
        public IReadOnlyReactiveProperty<int> TapNumber => _selectCharactersObservable.Select(x =>
        {
            if (!x.Contains(_character))
                return 0;
            return x.IndexOf(_character) + 1;
        }).ToReactiveProperty();
        public IObservable<bool> IsSelected => _selectCharactersObservable.Select(x => x.Contains(_character));

        public void OnClickEvent()
        {
            // Forwarded even while grayed out, since IsTouchable is true and no check is made
            // here.
            _selectObserver.OnNext(_character);
        }

        public void OnLongPressEvent()
        {
            if (_character.IsMaterialType)
            {
                // Materials get CommonSE1 here, whereas the confirm thumbnail plays CommonSE4 for
                // both branches.
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(SoundTypeCommon.CommonSE1);
                var transition = PopupController.Instance.GetCommonPopupTransition(MATERIAL_DETAIL_POPUP_ID);
                transition.Config.BindForOtherPrefab = o =>
                {
                    o.GetComponent<CommonUnitThumbnail>().Bind(
                        new MaterialCharaPopupCommonThumbnailViewModel(_character),
                        false,
                        true,
                        false);
                };
                transition.Config.BodyText = string.Format(MATERIAL_DETAIL_POPUP_BODY_FORMAT, _character.Name, _character.Group.Flavor.Text.Value);
                // Any select button press closes the popup; the button type is not used.
                PopupController.Instance.ObservableCommonPopupSelectButton(MATERIAL_DETAIL_POPUP_ID).Subscribe(type =>
                {
                    PopupController.Instance.CloseStartAsCoroutine();
                });
            }
            else
            {
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(SoundTypeCommon.CommonSE4);
                var transition = PopupController.Instance.GetTransition<CharacterDetailATransition>();
                transition.Bind(_character.UniqueID, _character.UserSettings.IsLock, false);
                TransitionController.Instance.Transition(transition);
            }
            
        }
        public IObservable<bool> InOrganization => Observable.Return(_character.UserSettings.IsOrganzed);
        public IObservable<CharacterSortType> SortOrder => _sortObservable.Select(x => x.SortType);
        public BattleStage.Scripts.Domain.BattleUnit.Element Element => _character.Group.Element;
        public bool DoesDisplayBreakLimt => false;
        public int CurrentBreakLimitCount => 0;
    }
}

/*
 * Wraps a character dropped as a quest reward so one object can serve as the result row, the
 * character thumbnail and the parameter panel. ThumbnailViewModel and CharacterParameters both
 * return the instance itself. Name, grade, lock state and stats are read live from the wrapped
 * character. Rarity, drop count and level are fixed when the object is built. A click or long
 * press first waits on a fresh fetch of the owned-character list. It then shows a common popup
 * with a thumbnail for material characters, or opens the library detail page for the character's
 * group.
 */
using BattleStage.Scripts.Domain.BattleUnit;
using BattleStage.Scripts.Domain.Item;
using Program.Scripts.Components.Character;
using Program.Scripts.Domains.Character;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.PageViewModels.Character;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UniRx;
using UnityEngine;
using CommonPopupTransition = UI.Scripts.PageTransitions.CommonPopupTransition;
using LibraryCharacterDetailTransition = UI.Scripts.PageTransitions.Popup.SubPage.LibraryCharacterDetailTransition;

namespace UI.Scripts.PageViewModels.Quest
{
    public class QuestResultCharacterViewModel : IResultCharacterViewModel, ICommonCharacterThumbnailViewModel,
        ICharacterParametersViewModel
    {
        private readonly Program.Scripts.Domains.Character.Character _character;
        /// <summary>
        /// Popup id used both to fetch the common popup transition and to listen for its buttons,
        /// so both calls must use the same value.
        /// </summary>
        private const int POPUP_ID = 59;
        /// <summary>
        /// Body text layout: the character name on the first line and the group flavor text on the
        /// second.
        /// </summary>
        private const string POPUP_TEXT_FORMAT = "{0}\n{1}";

        /// <summary>
        /// The level defaults to 0 when the caller omits it; it is stored as given and is not read
        /// from the character.
        /// </summary>
        public QuestResultCharacterViewModel(Program.Scripts.Domains.Character.Character character,
            DropItemRarity rarity, int count, int level = 0)
        {
            _character = character;
            Rarity = rarity;
            Count = count;
            CharacterLevel = level;
        }

        public int UniqueID => _character.UniqueID.Value;

        public string ResourceID => _character.ResourceID.Value;

        public int CharacterLevel { get; }

        public ICharacterParametersViewModel CharacterParameters => this;
        public bool IsGradeDisplay => true;
        public int Grade => _character.Spec.Grade.Value;
        public CharacterType CharacterType => _character.Spec.CharacterType;
        public bool IsFriend => false;
        public IReadOnlyReactiveProperty<bool> IsLockProperty => _character.UserSettings.IsLock;
        /// <summary>
        /// Each read creates a new property that holds false, so the new badge is not shown;
        /// IsGrayOuted is built the same way.
        /// </summary>
        public IObservable<bool> IsNew => new BoolReactiveProperty(false);
        public bool IsTouchable => true;
        public IReadOnlyReactiveProperty<int> TapNumber { get; }
        public IReadOnlyReactiveProperty<bool> IsGrayOuted => new ReactiveProperty<bool>(false);
        public IObservable<bool> IsSelected { get; }

        public ICommonCharacterThumbnailViewModel ThumbnailViewModel => this;

        public DropItemRarity Rarity { get; }

        public string CharacterName => _character.Name;

        public int Count { get; }
        public bool DoesDisplayBreakLimt => false;
        public int CurrentBreakLimitCount => 0;

        public void OnClickEvent()
        {
            ShowDetailPage();
        }

        public void OnLongPressEvent()
        {
            ShowDetailPage();
        }

        private void ShowDetailPage()
        {
            // The owned-character list is fetched without cache, and the popup is only built once
            // that fetch emits; the emitted list itself is not read.
            GetHavingCharacterComponent.Instance.GetHavingCharacterListNoCache()
                .Subscribe(_ =>
                {
                    // Material characters get a common popup; every other character goes to the
                    // library detail page of its group.
                    if (_character.IsMaterialType)
                    {
                        var transition = PopupController.Instance.GetCommonPopupTransition(POPUP_ID);
                        transition.Config.BodyText = string.Format(POPUP_TEXT_FORMAT, _character.Name,
                            _character.Group.Flavor.Text.Value);
                        var data = new MaterialCharaPopupCommonThumbnailViewModel(_character);
                        // The popup binds its extra prefab through this callback, which expects a
                        // CommonUnitThumbnail component on that prefab.
                        transition.Config.BindForOtherPrefab = o => 
                            o.GetComponent<CommonUnitThumbnail>().Bind(data, false, true, false);

                        // Any button on the popup closes it; the selected type is ignored.
                        PopupController.Instance.ObservableCommonPopupSelectButton(POPUP_ID).Subscribe(selectType =>
                        {
                            PopupController.Instance.CloseStartAsCoroutine();
                        });
                    }
                    else
                    {
                        var transition = PopupController.Instance.GetTransition<LibraryCharacterDetailTransition>();
                        // The detail page is keyed by group ID, not by this character's unique ID.
                        transition.Initialize(_character.Group.GroupID);
                        TransitionController.Instance.Transition(transition);
                    }
                });
        }

        #region ICharacterParametersViewModel

        /// <summary>
        /// Parameter panel values report not in a party and sorted by name, and the stats are read
        /// from the character's strength on each access.
        /// </summary>
        public IObservable<bool> InOrganization => new BoolReactiveProperty(false);
        public IObservable<CharacterSortType> SortOrder => new ReactiveProperty<CharacterSortType>(CharacterSortType.Name);
        public Element Element => _character.Group.Element;
        public int Hp => _character.Strength.Hp;
        public int Attack => _character.Strength.Attack;
        public int Defense => _character.Strength.Defense;
        public int Agility => _character.Strength.Agility;

        #endregion
    }
}

/*
 * Wraps one character in a party slot for the thumbnail view, exposing the character's display
 * data and handling click and long press. A click opens the unit change popup for this slot and
 * blocks further clicks and long presses until that popup closes. When the popup closes on the
 * unit organize page, the view then moves to the unit party page. A long press opens the character
 * detail popup.
 */
using System;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Party;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Page.Transition;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.PageTransitions.Unit;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Parts
{
    public class PartyMemberThumbnailViewModel :
        IPartyMemberThumbnailViewModel
    {
        readonly Program.Scripts.Domains.Character.Character _characterModel;
        readonly int _position;
        readonly Party _party;

        /// <summary>
        /// Public subject for party changes. OnPartyChangeAsObservable hides it behind
        /// AsObservable, so listeners on that property cannot push values.
        /// </summary>
        public readonly Subject<Party> _onPartyChange = new Subject<Party>();
        public IObservable<Party> OnPartyChangeAsObservable => OnPartyChange.AsObservable();
        public Subject<Party> OnPartyChange => _onPartyChange;
        public int CharacterID => _characterModel.UniqueID.Value;
        public string ResourceID => _characterModel.ResourceID.Value;
        public int WorldID { get; private set; }
        public string CharacterName => CharacterModel.Name;
        public int CharacterLevel => CharacterModel.Strength.Level;
        public int CharacterGrade => CharacterModel.Spec.Grade.Value;
        public CharacterType CharacterType => _characterModel.Spec.CharacterType;
        public bool IsOwn => _characterModel.UserSettings.IsOwn;
        public Program.Scripts.Domains.Character.Character CharacterModel => _characterModel;
        public int Position => _position;
        public Party Party => _party;
        public bool IsLocked => _characterModel.UserSettings.IsLock.Value;
        /// <summary>
        /// Falls back to OracleAssist.Default when there is no character or no group; otherwise it
        /// is built from the group's character type and element.
        /// </summary>
        public BattleStage.Scripts.Domain.OracleAssist OracleAssist => _characterModel == null || _characterModel.Group == null
            ? BattleStage.Scripts.Domain.OracleAssist.Default
            : new BattleStage.Scripts.Domain.OracleAssist(_characterModel.Group.CharacterType, _characterModel.Group.Element, 1, 1f);

        /// <summary>
        /// A new status view model is built from the current HP, attack, defense and agility each
        /// time this property is read.
        /// </summary>
        public IPartyOrganizationMemberViewModel StatusViewModel => new PartyOrganizationMemberViewModel(_characterModel.Strength.Hp,
                                                      _characterModel.Strength.Attack,
                                                      _characterModel.Strength.Defense,
                                                      _characterModel.Strength.Agility);
        /// <summary>
        /// Starts from the constructor argument and also serves as a guard: it is false while the
        /// unit change popup opened by OnClick is open.
        /// </summary>
        private bool _clickable;
        private PartyInformationPage _pageType;
        private IDisposable _disposable;
        /// <summary>
        /// Passed to the character detail popup on long press.
        /// </summary>
        private readonly bool _isNPC;

        public PartyMemberThumbnailViewModel(Party party, Program.Scripts.Domains.Character.Character model, int position, PartyInformationPage pageType, bool clickable = true, bool isNPC = false)
        {
            _party = party;
            _position = position;
            _characterModel = model;
            _clickable = clickable;
            _pageType = pageType;
            _isNPC = isNPC;
        }

        public void OnClick()
        {
            if (!_clickable)
            {
                return;
            }
            // Cleared before anything else, so a second click before the popup opens is ignored.
            _clickable = false;

            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
            var transition = PopupController.Instance.GetTransition<UnitChangeTransition>();
            if (transition != null)
            {
                // The popup receives this view model, the party and the character, so it can act
                // on this exact slot.
                transition.Bind(this, _party, _characterModel);
                _disposable = transition.OnCloseAsObservable.Subscribe(_ =>
                {
                    // Only the first close is handled: the subscription disposes itself and clicks
                    // are re-enabled. On the UNIT_ORGANIZE page the router then moves to
                    // UnitPartyTransition; other pages stay where they are.
                    _disposable.Dispose();
                    _clickable = true;
                    switch (_pageType)
                    {
                        case PartyInformationPage.UNIT_ORGANIZE:
                            PageRouter.Instance.DoTransition<UnitPartyTransition>();
                            break;
                        default:
                            break;
                    }
                });
                // The close subscription is made before the transition starts, so the close cannot
                // be missed.
                SingletonMonoBehaviour<TransitionController>.Instance.Transition(transition);
            }
        }

        public void OnLongPress()
        {
            // Ignored when there is no character, and also while the unit change popup is open,
            // since _clickable is false then.
            if (_characterModel == null || !_clickable)
            {
                return;
            }
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(SoundTypeCommon.CommonSE4);
            var transition = PopupController.Instance.GetTransition<CharacterDetailATransition>();
            // The detail popup gets the character's UniqueID, its IsLock property and the NPC
            // flag.
            transition.Bind(_characterModel.UniqueID, _characterModel.UserSettings.IsLock, _isNPC);
            SingletonMonoBehaviour<TransitionController>.Instance.Transition(transition);
        }

    }
}

/*
 * Adapts one Supporter into a selectable list entry. The constructor builds a thumbnail view model
 * from the supporter's character and friend flag. The name and stat properties read the supporter
 * each time they are accessed. Selection is a local toggle, and the gray-out state always follows
 * it. A tap plays the common sound and notifies subscribers of
 * OnClickThumbnailSupporterAsObservable, while a long press plays the same sound and opens the
 * character detail popup bound to this supporter.
 */
using System;
using Program.Scripts.Domains.SupportUser;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Quest;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.PageViewModels.UnitPage;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UniRx;

namespace UI.Scripts.Parts.Character
{
    public class SupportCharacterPartsViewModel : ISupportCharacterPartsViewModel
    {
        /// <summary>
        /// Wrapped in a ReactiveProperty so views can observe it through Supporter; the getters
        /// below read its current Value on every access.
        /// </summary>
        private readonly ReactiveProperty<Supporter> _supporter;

        private readonly ReactiveProperty<bool> _isSelected = new ReactiveProperty<bool>();

        /// <summary>
        /// Emits once per OnClickEvent; it is exposed only through AsObservable, so outside code
        /// can subscribe but cannot push clicks.
        /// </summary>
        private readonly Subject<Unit> _pressSubject = new Subject<Unit>();

        private readonly ReactiveProperty<bool> _isGrayOuted = new ReactiveProperty<bool>(false);

        public SupportCharacterPartsViewModel(Supporter supporter)
        {
            CharacterThumbnailViewModel = new SupportCharacterThumbnailViewModel(supporter.Character, supporter.IsFriend);
            _supporter = new ReactiveProperty<Supporter>(supporter);
        }

        public ICommonCharacterThumbnailViewModel CharacterThumbnailViewModel { get; private set; }

        public IObservable<Unit> OnClickThumbnailSupporterAsObservable()
        {
            return _pressSubject.AsObservable();
        }
        
        public string UserName
        {
            get
            {
                return _supporter.Value.GameUser.Name;
            }
        }
        
        public string CharacterName
        {
            get
            {
                return _supporter.Value.Character.Name;
            }
        }
        
        public int Hp
        {
            get
            {
                return _supporter.Value.Character.Strength.Hp;
            }
        }
        
        public int Attack
        {
            get
            {
                return _supporter.Value.Character.Strength.Attack;
            }
        }
        
        public int Defense
        {
            get
            {
                return _supporter.Value.Character.Strength.Defense;
            }
        }
        
        public int Agility
        {
            get
            {
                return _supporter.Value.Character.Strength.Agility;
            }
        }

        public bool IsSelected
        {
            get
            {
                return _isSelected.Value;
            }
        }

        public IReadOnlyReactiveProperty<bool> IsGrayOuted
        {
            get
            {
                return _isGrayOuted;
            }
        }

        public IReadOnlyReactiveProperty<Supporter> Supporter
        {
            get
            {
                return _supporter;
            }
        }

        /// <summary>
        /// Flips the selection and copies the result into the gray-out flag, so a selected entry is
        /// grayed: false/false becomes true/true, and a second call returns both to false.
        /// </summary>
        public void ToggleSelectedValue()
        {
            _isSelected.Value = !_isSelected.Value;
            _isGrayOuted.Value = _isSelected.Value;
        }
        
        public void OnClickEvent()
        {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
            _pressSubject.OnNext(Unit.Default);
        }
        
        /// <summary>
        /// The sound plays first. Then the CharacterDetailATransition from PopupController is bound
        /// to the current supporter before TransitionController runs it, so the popup opens with
        /// this supporter's data.
        /// </summary>
        public void OnLongPressEvent()
        {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
            var popupATransition = PopupController.Instance.GetTransition<CharacterDetailATransition>();
            popupATransition.Bind(_supporter.Value);
            SingletonMonoBehaviour<TransitionController>.Instance.Transition<CharacterDetailATransition>(popupATransition);
        }
    }
}

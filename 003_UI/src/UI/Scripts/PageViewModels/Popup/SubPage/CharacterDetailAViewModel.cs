/*
 * Presents one character's detail for a popup sub page. The constructor copies the world ID and
 * grade, gathers the equipment whose equipper is this character, and builds three slide-list view
 * models: A from the skills, equipment and experience table, B from the whole detail, and C from
 * the voice buttons. The other values read the character live. The lock button toggles the lock on
 * the server behind a short loading display. The two version buttons open battle or whole-body
 * views bound to the character's resource ID.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Program.Scripts.Components.Character;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.Enhance;
using Program.Scripts.Domains.Equipment;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.PageTransitions.UnitDetail;
using UI.Scripts.PageViewModels.Character;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Popup.SubPage
{
    public class CharacterDetailAViewModel : ICharacterDetailAViewModel
    {
        private readonly CharacterDetail _characterDetail;
        private Component _parent;
        /// <summary>
        /// Supplied by the caller and exposed as IsAcquired. It is separate from IsOwn, which reads
        /// the character's user settings.
        /// </summary>
        private bool _isHaveCharacter;

        public CharacterDetailAViewModel(
            CharacterDetail characterDetail,
            ReadOnlyCollection<IVoicePlaybackButtonViewModel> voiceList,
            Component parent,
            Equipments equipments,
            CharacterExperienceTable experienceList,
            bool isHaveCharacter)
        {
            _characterDetail = characterDetail;
            _parent = parent;
            _isHaveCharacter = isHaveCharacter;

            // Copied once, so later changes to the character's world ID or grade are not reflected
            // here, unlike CharacterID and the names, which read the character on each access.
            WorldID = characterDetail.Character.Group.PersonGroup.WorldID.Value;
            Grade = _characterDetail.Character.Spec.Grade.Value;

            var equipmentList = equipments.FindByEquipper(_characterDetail.Character.UniqueID).ToList();
            
            StatusDetailSlideListAViewModel = new StatusDetailSlideListAViewModel(
                _characterDetail.Character,
                _characterDetail.DefaultSkill,
                _characterDetail.ActiveSkills,
                _characterDetail.AutoSkills,
                equipmentList,
                experienceList);

            StatusDetailSlideListBViewModel = new StatusDetailSlideListBViewModel(_characterDetail);
            StatusDetailSlideListCViewModel= new StatusDetailSlideListCViewModel(voiceList);
        }

        public int CharacterID => _characterDetail.Character.CharacterID.Value;
        public int WorldID { get; private set; }
        public int Grade { get; private set; }
        public string CrownName => _characterDetail.Flavor.Eponym.Value;
        public string CharacterName => _characterDetail.Character.Name;
        
        public bool IsOwn => _characterDetail.Character.UserSettings.IsOwn;
        
        public IStatusDetailSlideListAViewModel StatusDetailSlideListAViewModel { get; }
        public IStatusDetailSlideListBViewModel StatusDetailSlideListBViewModel { get; }
        public IStatusDetailSlideListCViewModel StatusDetailSlideListCViewModel { get; }

        public void OnClickLockButton()
        {
            // The loading object is passed to EndLoading inside Finally, so the display ends
            // whether the request completes or fails.
            var shortLoadingObject = LoadingShortTransition.StartLoading();

            // The request asks for the opposite of the current lock state, and AddTo ties the
            // subscription to the lifetime of _parent.
            CharacterUpdateLockComponent.Instance.UpdateLock(
                    _characterDetail.Character.UniqueID,
                    !_characterDetail.Character.UserSettings.IsLock.Value)
                .Finally(() =>
                {
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                })
                .Subscribe(result =>
                {
                    // Writing the server's value into IsLock also notifies LockStateChanged
                    // subscribers. SpecialSE9 plays after unlocking and SpecialSE10 after locking.
                    _characterDetail.Character.UserSettings.IsLock.Value = result.UserSettings.IsLock.Value;
                    if (result.UserSettings.IsLock.Value == false)
                    {
                        SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.SpecialSE9);
                    }
                    else
                    {
                        SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.SpecialSE10);
                    }
                })
                .AddTo(_parent);
        }

        public IObservable<bool> LockStateChanged => _characterDetail.Character.UserSettings.IsLock;

        public string CharacterResourceID => _characterDetail.Character.ResourceID.Value;

        public void OnClickBattleVersionButton()
        {
            // Both version buttons follow the same pattern: fetch the transition from
            // PopupController, bind the resource ID, then run it through TransitionController.
            var subPageCharacterDetailBattleVersionTransition = PopupController.Instance.GetTransition<SubPageCharacterDetailBattleVersionTransition>();
            subPageCharacterDetailBattleVersionTransition.Bind(_characterDetail.Character.ResourceID);

            TransitionController.Instance.Transition(subPageCharacterDetailBattleVersionTransition);
        }

        public void OnClickFullVersionButton()
        {
            var transition = PopupController.Instance.GetTransition<SubPageUnitDetailWholeBodyVerTransition>();
            transition.Bind(_characterDetail.Character.ResourceID);
            TransitionController.Instance.Transition(transition);
        }

        public bool IsAcquired => _isHaveCharacter;
    }
}

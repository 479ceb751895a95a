/*
 * Backs the character detail popup for one library entry. The image, world, title, name and flags
 * are read from the entry on every access, while the status, profile and voice slide-list view
 * models are built once in the constructor, the voice one also receiving the voice pattern list.
 * Two buttons open the whole-body and battle-version sub-pages, both bound to the resource ID of
 * the entry's lowest-grade master.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.Status;
using Program.Scripts.Domains.Character.VoicePattern;
using Program.Scripts.Domains.Library.Character;
using Program.Scripts.Extensions;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Library;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.PageTransitions.UnitDetail;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;

namespace UI.Scripts.PageViewModels.Library
{
    public class LibraryCharacterDetailViewModel : ILibraryCharacterDetailViewModel
    {
        private readonly CharacterLibraryContent _content;

        /// <summary>
        /// The three slide-list view models are created here, not on access, so they keep the
        /// content and voice list given at this moment.
        /// </summary>
        public LibraryCharacterDetailViewModel(
            CharacterLibraryContent content,
            IList<VoicePattern> voicePatternList
        )
        {
            _content = content;
            StatusSlideListViewModel = new StatusDetailSlideListAViewModel(content);
            ProfileSlideListViewModel = new StatusDetailSlideListBViewModel(content);
            VoiceSlideListViewModel = new StatusDetailSlideListCViewModel(content, voicePatternList);
        }

        public string CharacterResourceID => _content.MinCharacterMaster.ResourceID.Value;
        /// <summary>
        /// The world ID is cast straight to WorldType without a range check, so an ID with no
        /// matching member gives an unnamed enum value.
        /// </summary>
        public WorldType WorldType => (WorldType)_content.Group.PersonGroup.WorldID.Value;
        public string CrownName => _content.Eponym.Value;
        public string CharacterName => _content.Group.Name.Value;
        /// <summary>
        /// True only when the group's material type is Material; any other value reads as a regular
        /// unit.
        /// </summary>
        public bool IsMaterialUnit => _content.Group.MaterialType.Equals(MaterialType.Material);
        public bool IsAcquired => _content.IsAlreadyAcquired();

        public Interfaces.Library.IStatusDetailSlideListAViewModel StatusSlideListViewModel { get; private set; }
        public IStatusDetailSlideListBViewModel ProfileSlideListViewModel { get; private set; }
        public IStatusDetailSlideListCViewModel VoiceSlideListViewModel { get; private set; }

        public void OnClickFullVersionButton()
        {
            var transition = PopupController.Instance.GetTransition<SubPageUnitDetailWholeBodyVerTransition>();
            // The resource ID object is bound, not its Value as in CharacterResourceID, and
            // binding must precede Transition.
            transition.Bind(_content.MinCharacterMaster.ResourceID);
            TransitionController.Instance.Transition(transition);
        }

        public void OnClickBattleVersionButton()
        {
            // Same pattern as the full-version button, for the battle-version sub-page.
            var transition = PopupController.Instance.GetTransition<SubPageCharacterDetailBattleVersionTransition>();
            transition.Bind(_content.MinCharacterMaster.ResourceID);
            TransitionController.Instance.Transition(transition);
        }
    }
}

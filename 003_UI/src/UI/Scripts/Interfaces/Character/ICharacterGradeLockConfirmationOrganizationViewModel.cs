/*
 * Confirmation dialog over a fixed list of character thumbnails. Three flags pick which warnings
 * appear (grade, locked and party organization), and there are yes, no and close handlers.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.Interfaces.Character
{
    public interface ICharacterGradeLockConfirmationOrganizationViewModel
    {
        List<ICommonCharacterThumbnailViewModel> CharacterThumbnailList { get; }
        
        bool IsGradeAttention { get; }

        bool IsLockedAttention { get; }

        bool IsPartyOrganizationAttention { get; }

        void OnCickYesButton();

        void OnClickNoButton();

        void OnClickCloseButton();
    }
}

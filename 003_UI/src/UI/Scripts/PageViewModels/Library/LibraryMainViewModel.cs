using System;
using UI.Scripts.Interfaces.Library;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.Parts;
using UI.Scripts.Route;

namespace UI.Scripts.PageViewModels.Library
{
    /// <summary>
    /// Category plate shown on the library top page; each library button opens its sub page, the
    /// my-page button takes no action here.
    /// </summary>
    public class LibraryMainViewModel : ILibraryMainViewModel, ICategoryPlateViewModel
    {
        public LibraryMainViewModel()
        {
        }

        public void OnClickCharacterLibrary()
        {
            TransitionController.Instance.Transition(PopupController.Instance.GetTransition<CharacterLibraryTransition>());
        }

        public void OnClickEquipmentLibrary()
        {
            TransitionController.Instance.Transition(PopupController.Instance.GetTransition<EquipmentLibraryTransition>());
        }

        public void OnClickWordLibrary()
        {
            TransitionController.Instance.Transition(PopupController.Instance.GetTransition<WordLibraryTransition>());
        }

        public String CategoryName => "図鑑";
        
        public void OnClickMyPageButton()
        {
        }
    }
}

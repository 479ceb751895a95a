using System;
using UI.Scripts.Interfaces.Library;
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.PageViewModels.Library
{
    /// <summary>
    /// Category plate shown on the library top page; the three library buttons and the my-page
    /// button take no action here.
    /// </summary>
    public class LibraryMainViewModel : ILibraryMainViewModel, ICategoryPlateViewModel
    {
        public LibraryMainViewModel()
        {
        }

        public void OnClickCharacterLibrary()
        {
        }

        public void OnClickEquipmentLibrary()
        {
        }

        public void OnClickWordLibrary()
        {
        }

        public String CategoryName => "図鑑";
        
        public void OnClickMyPageButton()
        {
        }
    }
}

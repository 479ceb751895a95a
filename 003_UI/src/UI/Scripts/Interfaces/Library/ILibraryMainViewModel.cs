/*
 * The library top page; it inherits the category plate and adds buttons into the character,
 * equipment and word libraries.
 */
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.Interfaces.Library
{
    public interface ILibraryMainViewModel : ICategoryPlateViewModel
    {
        void OnClickCharacterLibrary();
        void OnClickEquipmentLibrary();
        void OnClickWordLibrary();
    }
}

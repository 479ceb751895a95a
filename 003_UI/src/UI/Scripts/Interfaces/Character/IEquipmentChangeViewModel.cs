/*
 * Declares only sort controls: a sort button and a sort-order toggle.
 */
using UI.Scripts.UIEnum;

namespace UI.Scripts.Interfaces.Character{
    
    public interface IEquipmentChangeViewModel{

        void OnClickSortButton ();

        void OnClickSortOrderToggle (SortOrder order);

    }


}

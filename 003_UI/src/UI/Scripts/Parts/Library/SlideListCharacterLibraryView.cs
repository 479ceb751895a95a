/*
 * Shows a library slide list of either characters or equipment, each through its own limited
 * scroll controller assigned in the inspector. Each Bind overload activates its controller and
 * passes it the view model's list with the library flag set to true, and does nothing when that
 * controller is unassigned. The Update methods call Solve on the controller when it is present and
 * then rebind, so Solve runs before the new list is passed in.
 */
using UI.Scripts.Common.InfiniteScroll;
using UI.Scripts.Common.InfiniteScroll.Limited;
using UI.Scripts.Interfaces.Library;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.Serialization;

namespace UI.Scripts.Parts.Library
{
    public class SlideListCharacterLibraryView : MonoBehaviour
    {
        [SerializeField, Header("表示する場所")]
        private GameObject _commonThumbnailPartsNode;

        [SerializeField, Header("Character ScrollController")]
        private ItemControllerLimited _itemControllerLimited;

        [SerializeField, Header("Equipment ScrollController")]
        private EquipmentThumbnailControllerLimited _equipmentControllerLimited;

        /// <summary>
        /// Passed as the second argument of every controller Bind call made from this view.
        /// </summary>
        private const bool IsLibrary = true;

        public void Bind(ISlideListCharacterLibraryViewModel viewModel)
        {
            if (_itemControllerLimited == null)
            {
                return;
            }

            _itemControllerLimited.gameObject.SetActive(true);
            _itemControllerLimited.Bind(viewModel.CharacterList, IsLibrary);
        }

        public void Bind(ISlideListEquipmentLibraryViewModel viewModel)
        {
            if (_equipmentControllerLimited == null)
            {
                return;
            }

            _equipmentControllerLimited.gameObject.SetActive(true);
            _equipmentControllerLimited.Bind(viewModel.EquipmentList, IsLibrary);
        }

        public void UpdateCharacterList(ISlideListCharacterLibraryViewModel viewModelList)
        {
            if (_itemControllerLimited != null)
            {
                _itemControllerLimited.Solve();
            }

            Bind(viewModelList);
        }

        public void UpdateEquipmentList(ISlideListEquipmentLibraryViewModel viewModelList)
        {
            if (_equipmentControllerLimited != null)
            {
                _equipmentControllerLimited.Solve();
            }

            Bind(viewModelList);
        }
    }
}

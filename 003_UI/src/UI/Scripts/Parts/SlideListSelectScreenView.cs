/*
 * Shows the selectable subjects of a select screen. The container is emptied, then one instance of
 * the same SelectSubjectView prefab is created and bound for each character, equipment and item
 * subject, in that order. Bind always clears first, so calling it again replaces the previous
 * entries instead of adding to them.
 */
namespace UI.Scripts.Parts
{
    using UnityEngine;
    using UnityEngine.Assertions;
    using UI.Scripts.Interfaces.SelectScreen;
    using UI.Scripts.Parts.SelectScreen;
    using UI.Scripts.Utils;

    public class SlideListSelectScreenView : MonoBehaviour
    {
        [SerializeField]
        GameObject _slideListEViewNode = default;

        [SerializeField, Header("選択対象Prefab")]
        SelectSubjectView _selectSubjectPrefab = default;

        public void Bind(ISelectedScreenViewModel viewModel)
        {
            UpdateSlideList(viewModel);
        }

        void UpdateSlideList(ISelectedScreenViewModel slideListLViewModel)
        {
            ClearView();

            // The three groups are laid out back to back, so character subjects come first and
            // item subjects last among the container's children.
            ShowSelectedContentThumbnailList(slideListLViewModel);
        }

        void ShowSelectedContentThumbnailList(ISelectedScreenViewModel _viewModel)
        {
            // シーン選択
            foreach (var characterViewModel in _viewModel.CharacterSubjectViewModels)
            {
                // The same prefab serves all three groups; only the view model handed to Bind
                // differs.
                var view = Instantiate(_selectSubjectPrefab, _slideListEViewNode.transform, false);
                view.Bind(characterViewModel);
            }

            // エクリプス選択
            foreach (var equipmentViewModel in _viewModel.EquipmentSubjectViewModels)
            {
                var view = Instantiate(_selectSubjectPrefab, _slideListEViewNode.transform, false);
                view.Bind(equipmentViewModel);
            }

            // 報酬or消費素材 選択
            foreach (var itemViewModel in _viewModel.ItemSubjectViewModels)
            {
                var view = Instantiate(_selectSubjectPrefab, _slideListEViewNode.transform, false);
                view.Bind(itemViewModel);
            }
        }

        void ClearView()
        {
            // Calls the DestroyChildren extension in its static form to remove the previously
            // bound subjects.
            UI.Scripts.Utils.TransformExtention.DestroyChildren(_slideListEViewNode.transform);
        }
    }
}

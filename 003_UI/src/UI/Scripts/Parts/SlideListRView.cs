/*
 * Rebuilds the evolution detail list on each Bind. It empties the container node, then creates an
 * after-evolution parameter list and a skill list under it, in that order, and binds each to part
 * of one view model.
 */
namespace UI.Scripts.Parts
{
    using UnityEngine;
    using UnityEngine.Assertions;
    using UI.Scripts.Interfaces.Character;
    using UI.Scripts.Utils;

    public class SlideListRView : MonoBehaviour
    {
        [SerializeField]
        GameObject _characterInformationListViewNode = default;

        [SerializeField]
        SkillListView _skillListView = default;

        [SerializeField]
        AfterEvolutionParametersListView _afterEvolutionCharacterParametersView = default;

        public void Bind(ISlideListRViewModel viewModel)
        {
            // The container is emptied first, so binding again replaces the two lists instead of
            // adding a second pair below them.
            _characterInformationListViewNode.transform.DestroyChildren();

            var afterEvolutionParametersListView = Instantiate(_afterEvolutionCharacterParametersView, _characterInformationListViewNode.transform, false);
            afterEvolutionParametersListView.Bind(viewModel.AfterStatus);

            var skillListView = Instantiate(_skillListView, _characterInformationListViewNode.transform, false);
            skillListView.Bind(viewModel.SkillViewModels, null, viewModel.HasSkillChange);
        }
    }
}

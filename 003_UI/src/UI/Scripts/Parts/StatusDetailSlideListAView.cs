/*
 * Builds a status detail page under NodeParent in a fixed order: the parameter list, an equipment
 * set list only when ShowEquipSetList is true, then the skill list, and finally it calls ToTop on
 * the page's ScrollRect. One Bind overload takes the Character view model and the other takes the
 * Library view model. The Library overload uses the library parameter prefab and passes its own
 * view model to the skill list. Neither overload clears NodeParent, so a second Bind adds another
 * full set.
 */
namespace UI.Scripts.Parts
{
    using UnityEngine;
    using UnityEngine.Assertions;
    using UI.Scripts.Interfaces.Character;
    using UI.Scripts.Parts.Library;
    using UI.Scripts.Utils;
    using UI.Scripts.Interfaces.Library;

    public class StatusDetailSlideListAView : MonoBehaviour
    {
        [SerializeField]
        ParametersListView ParametersListPrefab = default;

        [SerializeField]
        ParametersListLibraryView ParametersListLibraryPrefab = default;

        [SerializeField]
        EquipSetListView EquipSetListPrefab = default;

        [SerializeField]
        SkillListView SkillListPrefab = default;

        [SerializeField]
        GameObject NodeParent = default;

        /// <summary>
        /// The type is fully qualified because both imported namespaces declare an
        /// IStatusDetailSlideListAViewModel.
        /// </summary>
        public void Bind(UI.Scripts.Interfaces.Character.IStatusDetailSlideListAViewModel viewModel)
        {
            var parametersListNode = Instantiate(ParametersListPrefab, NodeParent.transform, false);
            parametersListNode.Bind(viewModel.ParametersListViewModel);
            // When this is false, the skill list directly follows the parameter list.
            if (viewModel.ShowEquipSetList)
            {
                var equipSetListNode = Instantiate(EquipSetListPrefab, NodeParent.transform, false);
                equipSetListNode.Bind(viewModel.EquipSetListParam);
            }

            var skillListView = Instantiate(SkillListPrefab, NodeParent.transform, false);
            skillListView.Bind(viewModel.SkillListParams, null, false);

            // Runs only after all nodes have been added.
            ToTop();
        }

        public void Bind(UI.Scripts.Interfaces.Library.IStatusDetailSlideListAViewModel viewModel)
        {
            var parametersListLibraryNode = Instantiate(ParametersListLibraryPrefab, NodeParent.transform, false);
            parametersListLibraryNode.Bind(viewModel.ParametersListLibraryViewModel);
            if (viewModel.ShowEquipSetList)
            {
                var equipSetListNode = Instantiate(EquipSetListPrefab, NodeParent.transform, false);
                equipSetListNode.Bind(viewModel.EquipSetListParam);
            }

            var skillListView = Instantiate(SkillListPrefab, NodeParent.transform, false);
            skillListView.Bind(viewModel.FirstSkillListParams, viewModel, false);

            ToTop();
        }

        void ToTop()
        {
            // GetComponentInChildren checks this object and then its descendants, and returns the
            // first active ScrollRect it finds.
            this.GetComponentInChildren<UnityEngine.UI.ScrollRect>().ToTop();
        }
    }
}

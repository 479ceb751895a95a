/*
 * Fills the character profile page: graduate, affiliation and flavor text, the relic's name, type
 * and description, and the story button. The button base is hidden when the view model says the
 * story cannot be read. Otherwise it is shown, and each click calls OnStoryButton on that view
 * model.
 */
namespace UI.Scripts.Parts
{
    using UnityEngine;
    using UnityEngine.Assertions;
    using UI.Scripts.Interfaces.Character;
    using UnityEngine.UI;
    using UniRx;
    using Program.Scripts.Domains.Character.Flavor.Relic;
using Text = UnityEngine.UI.Text;

    public class StatusDetailSlideListBView : MonoBehaviour
    {
        [SerializeField]
        Text _graduateText = default;

        [SerializeField]
        Text _affiliationText = default;

        [SerializeField]
        Text _descriptionText = default;

        [SerializeField]
        Text _relicNameText = default;

        [SerializeField]
        Text _relicTypeText = default;

        [SerializeField]
        Text _relicDescriptionText = default;

        [SerializeField]
        GameObject _buttonBase = default;

        [SerializeField]
        Button _storyButton = default;

        public void Bind(IStatusDetailSlideListBViewModel viewModel)
        {
            _graduateText.text = viewModel.Graduate;
            _affiliationText.text = viewModel.Affiliation;
            // Flavor is read through its Value, as are each of the relic's three fields in
            // BindToRelic.
            _descriptionText.text = viewModel.Flavor.Value;

            BindToRelic(viewModel.Relic);

            SetStoryButtton(viewModel);
        }

        void SetStoryButtton(IStatusDetailSlideListBViewModel viewModel)
        {
            // Returning here skips the subscription, so a hidden button has no click handler.
            if (!viewModel.CanReadStory)
            {
                _buttonBase.SetActive(false);
                return;
            }

            _buttonBase.SetActive(true);

            // AddTo(this) ends the subscription when this component is destroyed.
            _storyButton.OnClickAsObservable()
                .Subscribe(_ => { viewModel.OnStoryButton(); })
                .AddTo(this);
        }

        void BindToRelic(Program.Scripts.Domains.Character.Flavor.Relic.Relic relic)
        {
            _relicNameText.text = relic.Name.Value;
            _relicTypeText.text = relic.Type.Value;
            _relicDescriptionText.text = relic.Text.Value;
        }
    }
}

/*
 * Shows one story card. Bind accepts the general card view model and rejects any whose CardType is
 * not Story. It then casts it to the story view model and fills the title, subtitle, NEW and CLEAR
 * icons and the card button.
 */
namespace UI.Scripts.Parts
{
    using UI.Scripts.Interfaces.Parts;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// ストーリーのカードのPrefab
    /// </summary>
    public class StoryCardView : CardView
    {
        [SerializeField, Header("カードのクリックイベント")] ButtonView _card = default;
        [SerializeField, Header("NEWアイコンのビューコンポーネント")] NewIconView _newIcon = default;
        [SerializeField, Header("CLEARアイコンのビューコンポーネント")] ClearIconView _clearIcon = default;
        [SerializeField, Header("サブタイトルのUnityのテキストコンポーネント")] Text _subTitle = default;
        [SerializeField, Header("タイトルのUnityのテキストコンポーネント")] Text _title = default;

        /// <summary>
        /// PrefabにViewModelをBindする
        /// </summary>
        /// <param name="viewModel">データに即したViewModel</param>
        public void Bind(ICardViewModel viewModel)
        {
            // Throws a plain System.Exception whose message contains the received CardType, before
            // any field is touched.
            if (viewModel.CardType != UIEnum.CardType.Story)
            {
                throw (new System.Exception("QuestCardView: Bind requires a CardType of Story, but received a \"" + viewModel.CardType + "\""));
            }

            // The explicit cast throws InvalidCastException if the object does not implement
            // IStoryCardViewModel, even when its CardType is Story.
            var storyViewModel = (IStoryCardViewModel)viewModel;
            _title.text = storyViewModel.Title;
            _subTitle.text = storyViewModel.SubTitle;
            _newIcon.Bind(storyViewModel.NewIcon);
            _clearIcon.Bind(storyViewModel.ClearedIcon);
            _card.Bind(storyViewModel.Card);
        }
    }
}

/*
 * Binds a quest card's text fields and child views from a view model after checking that its card
 * type is Quest.
 */
using System;
using UI.Scripts.Interfaces.Parts;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// クエストカードのユニティコンポーネント
    /// </summary>
    public class QuestCardView : CardView
    {
        [SerializeField, Header("カードのクリックイベント")]
        private ButtonView _card;

        [SerializeField, Header("NEWアイコンのビューコンポーネント")]
        private NewIconView _newIcon;
        
        [SerializeField, Header("CLEARアイコンのビューコンポーネント")]
        private ClearIconView _clearIcon;
        
        [SerializeField, Header("マナの情報を表示するためのビューコンポーネント")]
        private ManaView _mana;
        
        [SerializeField, Header("APコストを表示するUnityのテキストコンポーネント")]
        private Text _apCost;
        
        [SerializeField, Header("タイトルのUnityのテキストコンポーネント")]
        private Text _title;
        
        [SerializeField, Header("アチーブメントの星を表示するためのビューコンポーネント")]
        private AchievementStarsView _achievementStars;

        public override void Bind<T>(T viewModel)
        {
            // The generic Bind accepts any card view model, so the type is checked before the
            // cast; a mismatch throws with the received CardType in the message.
            if (viewModel.CardType != UI.Scripts.UIEnum.CardType.Quest)
            {
                throw new Exception("QuestCardView: Bind requires a CardType of Quest, but received a \"" +
                                    viewModel.CardType + "\"");
            }

            var data = (IQuestCardViewModel) viewModel;

            // The title is skipped when it is not assigned on the prefab, while every other field
            // is used without a null check.
            if (_title != null)
            {
                _title.text = data.Title;
            }

            _apCost.text = data.APCost;

            // Each child view receives its own part of the quest data.
            _newIcon.Bind(data.NewIcon);
            _clearIcon.Bind(data.ClearedIcon);
            _card.Bind(data.Card);
            _mana.Bind(data.Mana);
            _achievementStars.Bind(data.AchievementStars);
        }
    }
}

/*
 * Shows the page for a quest that cannot be challenged. Bind stores the quest group and key type,
 * LoadAsync refreshes the dungeon key data, and BindLoadedModels builds the view model from the
 * stored values.
 */
using System.Collections;
using UI.Scripts.Common;
using UI.Scripts.PageViewModels.Quest;
using Program.Scripts.Components.Quest;
using Program.Scripts.Domains.Item;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.Quest.QuestBattle;
using UI.Scripts.SubPage;
using UniRx;
using QuestOpenItem = Program.Scripts.Domains.Item.QuestOpenItem;

namespace UI.Scripts.PageTransitions.Quest
{
    /// <summary>
    /// 挑戦できないクエスト画面のトランジションクラス
    /// </summary>
    public class NotChallengeQuestTransition : CommonSubPageTransition
    {
        private QuestGroupID _questGroupId;
        private QuestOpenItem.KeyType _keyType;

        /// <summary>
        /// 初めてロードする
        /// </summary>
        /// <returns></returns>
        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;

            // The loading flag stays set until the key refresh finishes, so the view is bound only
            // after the refresh.
            yield return ConsumableKeyData.Instance.RefleshDungeonKeys().StartAsCoroutine();

            _loading.Value = false;
        }

        /// <summary>
        /// モデルデータをView側に渡す
        /// </summary>
        public override void BindLoadedModels()
        {
            var view = _pageInstance.GetComponent<ChallengeDisableQuestView>();

            var viewModel = new ChallengeDisableQuestViewModel(_questGroupId, _keyType);
            view.Bind(viewModel);
        }

        /// <summary>
        /// Must be called before BindLoadedModels; otherwise the view model receives the fields'
        /// default values.
        /// </summary>
        public void Bind(QuestGroupID questGroupId, QuestOpenItem.KeyType keyType)
        {
            _questGroupId = questGroupId;
            _keyType = keyType;
        }
    }
}

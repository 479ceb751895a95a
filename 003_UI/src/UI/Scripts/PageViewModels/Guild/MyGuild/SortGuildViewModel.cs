/*
 * Lets a sort popup change the member list's sort type. The constructor keeps the ReactiveProperty
 * passed in, and OnClickChangeButton writes to it, so every subscriber of that same property sees
 * the change.
 */
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.UIEnum.SortFilterType.Guild;
using UniRx;

namespace UI.Scripts.PageViewModels.Guild.MyGuild
{
    /// <summary>
    /// ソート機能
    /// </summary>
    public class SortGuildViewModel : ISortGuildViewModel
    {
        private ReactiveProperty<SortGuildType> _sortGuildTypeObservable;
        
        public SortGuildViewModel(ReactiveProperty<SortGuildType> sortGuildTypeSubject)
        {
            _sortGuildTypeObservable = sortGuildTypeSubject;
        }
        
        /// <summary>
        /// ソートフィルター絞り込みボタン
        /// </summary>
        public ReactiveProperty<SortGuildType> SortGuildTypeObservable => _sortGuildTypeObservable.ToReactiveProperty();
        

        /// <summary>
        /// 表示順の変更ボタン
        /// </summary>
        /// <param name="sortGuildType"></param>
        public void OnClickChangeButton(SortGuildType sortGuildType)
        {
            // Setting the same type again publishes nothing, because a ReactiveProperty only
            // notifies subscribers of values that differ from the current one.
            _sortGuildTypeObservable.Value = sortGuildType;
        }
    }
}

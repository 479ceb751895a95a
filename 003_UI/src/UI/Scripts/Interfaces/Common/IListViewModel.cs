using System.Collections.Generic;
using UniRx;

namespace UI.Scripts.Interfaces.Common
{
    /// <summary>
    /// Source for a recycled list: the view asks only for the slice in view through
    /// CreateViewModelList.
    /// </summary>
    public interface IListViewModel<TViewModel>
    {
        /// <summary>
        /// Item count as a reactive value, so the view can resize the list when items are added or
        /// removed.
        /// </summary>
        IReadOnlyReactiveProperty<int> Count { get; }

        /// <summary>
        /// 1つでもアイテムを有していれば true, そうでなければ false
        /// </summary>
        bool HasItem { get; }

        /// <summary>
        /// 呼ばれるタイミングで動作を変更するUpdateListが欲しい場合はこちら
        /// </summary>
        IObservable<Unit> OnUpdateListAsObservable();

        /// <summary>
        /// インデックスから ViewModel をまとめて生成する
        /// </summary>
        /// <param name="startIndex">始まりの値</param>
        /// <param name="count">生成する数</param>
        /// <returns>生成済みの ViewModel のリスト</returns>
        List<TViewModel> CreateViewModelList(int startIndex, int count);
    }
}

/*
 * Holds one stamp's image ID and selection flag, and reports each press as a stream of this view
 * model.
 */
using System;
using UI.Scripts.Interfaces.Common;
using UniRx;

namespace UI.Scripts.Parts
{
    public class StampViewModel : IStampViewModel
    {
        public int StampImageID { get; }
        public IReadOnlyReactiveProperty<bool> IsSelectedStamp => _isSelectedStamp;
        readonly ReactiveProperty<bool> _isSelectedStamp = new ReactiveProperty<bool>();
        readonly Subject<Unit> _pressSubject = new Subject<Unit>();
        public StampViewModel(int stampID, bool selected)
        {
            StampImageID = stampID;
            _isSelectedStamp.Value = selected;
        }

        public IObservable<IStampViewModel> OnClickStampViewModelAsObservable()
        {
            // Subscribers receive this instance, cast to the interface, and can read its ID and
            // its new selection state.
            return _pressSubject.Select(_ => (IStampViewModel)this);
        }

        /// <summary>
        /// スタンプ選択ボタンを押した時の処理
        /// </summary>
        /// <param name="selected"></param>
        public void OnClickStamp(bool selected)
        {
            // Selection is updated before the press is emitted, so listeners already see the new
            // value.
            _isSelectedStamp.Value = selected;
            _pressSubject.OnNext(Unit.Default);
        }
        /// <summary>
        /// 選択中のスタンプ情報を削除（スタンプ以外のコンテンツを選択時）
        /// </summary>
        public void ChangeSelectedStamp()
        {
            // Clears the selection without emitting a press, so nothing subscribed to presses is
            // triggered.
            _isSelectedStamp.Value = false;
        }
    }
}

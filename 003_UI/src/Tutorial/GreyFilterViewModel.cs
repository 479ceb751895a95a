/*
 * Grey filter state for the tutorial view: Active and Alpha wrap reactive properties, and OnChange
 * reports this same instance whenever either of them changes.
 */
using System;
using UniRx;

namespace Tutorial
{
    public class GreyFilterViewModel
    {
        private ReactiveProperty<bool> _active;
        private ReactiveProperty<int> _alpha;
        public int ZOrder;
        public IObservable<GreyFilterViewModel> OnChange;

        public GreyFilterViewModel()
        {
            _active = new ReactiveProperty<bool>(false);
            _alpha = new ReactiveProperty<int>(0);

            // Each ReactiveProperty sends its current value on subscribe, so a subscriber gets
            // this instance twice at once, then once each time Active or Alpha takes a different
            // value.
            OnChange = Observable.Merge(_active.AsUnitObservable(), _alpha.AsUnitObservable()).Select(_ => this);
        }

        public bool Active
        {
            get { return _active.Value; }
            set { _active.Value = value; }
        }

        public int Alpha
        {
            get { return _alpha.Value; }
            set { _alpha.Value = value; }
        }

    }
}

using UniRx;
using Program.Scripts.Domains.Shop;

namespace Program.Scripts.Components.Shop
{
    public partial class GoodsComponent
    {
        /// <summary>
        /// Reads one showcase into the cache and pushes it to that showcase's watchers.
        /// </summary>
        public IObservable<Unit> Refresh(int showCaseID)
        {
            return _repository.GetList(showCaseID)
                .Do(goodsGroup =>
                {
                    _goods[showCaseID] = goodsGroup;
                    if (!_goodsSubjects.ContainsKey(showCaseID))
                    {
                        _goodsSubjects[showCaseID] = new Subject<GoodsGroup>();
                    }
                    _goodsSubjects[showCaseID].OnNext(goodsGroup);
                })
                .AsUnitObservable();
        }
    }
}

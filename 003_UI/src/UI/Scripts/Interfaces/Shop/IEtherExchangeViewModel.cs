using UI.Scripts.Interfaces.Common;
using UniRx;

namespace UI.Scripts.Interfaces.Shop
{
    /// <summary>
    /// One exchange row for an ether kind: the shard thumbnail, held and needed counts, and the
    /// chosen quantity.
    /// </summary>
    public interface IEtherExchangeViewModel
    {
        /// <summary>
        /// シャードのサムネイルViewModel
        /// </summary>
        public ICommonItemThumbnailViewModel CommonItemThumbnailViewModel { get; }
        /// <summary>
        /// エーテルの種類
        /// </summary>
        public string EtherName { get; }
        /// <summary>
        /// 所持数
        /// </summary>
        public int HavingEtherNumber { get; }
        /// <summary>
        /// 必要数
        /// </summary>
        public int NeededEtherNumber { get; }
        /// <summary>
        /// 交換個数が変わる度によぶ
        /// </summary>
        public void UpdateExchangeCount(int count);
        /// <summary>
        /// The name ClickCancelButtton has three t's, so match it exactly.
        /// </summary>
        public IObservable<Unit> ClickCancelButtton { get; }
    }
}

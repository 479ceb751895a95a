using UI.Scripts.Interfaces.Gacha;
using UniRx;

namespace UI.Scripts.Interfaces.Shop
{
    /// <summary>
    /// Confirmation for an ether exchange. It shows up to two ether kinds plus gold, each with held
    /// and required counts.
    /// </summary>
    public interface IEtherExchangeConfirmViewModel
    {
        /// <summary>
        /// 交換するアイテムの情報
        /// </summary>
        public IItemListNodeGetViewModel ItemListData { get; } 

        /// <summary>
        /// 交換するエーテルの種類数が1つか
        /// </summary>
        public bool OnlyOneEther { get; }
        /// <summary>
        /// 交換先１つ目のエーテルのアイコンID
        /// </summary>
        public string FirstEtherIconID { get; }
        /// <summary>
        /// 交換先２つ目のエーテルのアイコンID
        /// </summary>
        public string SecondEtherIconID { get; }
        /// <summary>
        /// １つ目のエーテルの所持数
        /// </summary>
        public int HaveFirstEther { get; }
        /// <summary>
        /// ２つ目のエーテルの所持数
        /// </summary>
        public int HaveSecondEther { get; }
        /// <summary>
        /// 所持ゴールド数
        /// </summary>
        public int HaveGold { get; }
        /// <summary>
        /// １つ目のエーテルの必要数
        /// </summary>
        public int RequireFirstEther { get; }
        /// <summary>
        /// ２つ目のエーテルの必要数
        /// </summary>
        public int RequireSecondEther { get; }
        /// <summary>
        /// 必要ゴールド数
        /// </summary>
        public int RequireGold { get; }
        /// <summary>
        /// The outcome comes through ShowSuccessChangePopup or ShowFailureChangePopup.
        /// </summary>
        public void OnClickChangeButton();
        public IObservable<Unit> ShowSuccessChangePopup { get; }
        public IObservable<Unit> ShowFailureChangePopup { get; }
    }
}

/*
 * Arena data for the party select screen: streams for personal data, BP, PvP points and recovery
 * time, plus event streams tied to the battle button.
 */
using Program.Scripts.Domains.GameUser;
using UniRx;

namespace UI.Scripts.Interfaces.Arena
{
    /// <summary>
    /// アリーナの個人情報をパーティ編成にセットするためのインターフェース
    /// </summary>
    public interface IPartySelectArenaMyDataViewModel
    {
        IObservable<IArenaParsonalDataViewModel> ArenaParsonalDataViewModelAsObservable { get; }
        IObservable<BPModel> BpModelAsObservable { get; }
        IObservable<int> PvpPointAsObservable { get; }
        IObservable<int> OnUpdateRecoveryTimeAsObservale { get; }
        IObservable<Unit> OnClickBattleButtonAsObservale { get; }
        /// <summary>
        /// The holding-limit, missing-leader and BP shop streams carry only Unit, so the event kind
        /// is known only from which stream fires.
        /// </summary>
        IObservable<Unit> OnMaxUnitHoldingAsObservale { get; }
        IObservable<Unit> OnMaxEquipmentHoldingAsObservale { get; }
        IObservable<Unit> OnStillNotOrganizeLeaderAsObservale { get; }
        IObservable<Unit> OnShowBPShopAsObservale { get; }
        
        /// <summary>
        /// バトル開始ボタンをクリック
        /// </summary>
        void OnClickBattleButton();
    }
}

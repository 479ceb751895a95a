/*
 * Backs the oracle assist button group in battle. It exposes a gauge value, a PvP flag and the
 * execute stream handed in by its creator, and it announces a full gauge through the event center.
 */
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Events;
using Program.Scripts.Domains.Battle;
using UI.Scripts.Interfaces.Battle;
using UI.Scripts.PageTransitions.Battle;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.PageViewModels.Battle
{
    public class OracleAssistButtonGroupViewModel : IOracleAssistButtonGroupViewModel
    {
        public OracleAssistButtonGroupViewModel(IObservable<Unit> executeOracleAssist)
        {
            // The gauge starts at 0, and this class never writes it afterwards.
            OracleAssistGauge = new ReactiveProperty<float>();
            ExecuteOracleAssist = executeOracleAssist;
        }

        public bool IsPvP
        {
            // Read from the battle controller on each access, not cached.
            get { return SingletonMonoBehaviour<BattleController>.Instance.Type == BattleType.PvP; }
        }

        public ReactiveProperty<float> OracleAssistGauge { get; private set; }

        public void OnClickOracleAssistButton()
        {
        }

        public IObservable<Unit> ExecuteOracleAssist { get; private set; }

        /// <summary>
        /// オラクルアシストゲージがたまって
        /// ユーザが使用できる状態になった時に呼び出されるメソッド
        /// </summary>
        public void OnOracleAssistAvailable()
        {
            EventCenter.Fire(new Event_OracleAssistGaugeFull());
        }
    }
}

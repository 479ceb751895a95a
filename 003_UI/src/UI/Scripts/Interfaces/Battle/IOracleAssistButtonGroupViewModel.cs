/*
 * Oracle assist button: a PvP flag, a mutable float gauge property, click and availability
 * handlers, and an execute stream.
 */
using UniRx;

namespace UI.Scripts.Interfaces.Battle
{
    public interface IOracleAssistButtonGroupViewModel
    {
        bool IsPvP { get; }
        
        ReactiveProperty<float> OracleAssistGauge { get; }
        void OnClickOracleAssistButton();
        IObservable<Unit> ExecuteOracleAssist { get; }
        void OnOracleAssistAvailable();
    }
}

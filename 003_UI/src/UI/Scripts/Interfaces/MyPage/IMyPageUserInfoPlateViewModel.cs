/*
 * User info plate on my page. It exposes a GameUser stream and a click handler, and for AP and for
 * BP both a model stream and an int recovery-time stream.
 */
using Program.Scripts.Domains.GameUser;
using UniRx;

namespace UI.Scripts.Interfaces.MyPage
{
    public interface IMyPageUserInfoPlateViewModel
    {
        IObservable<GameUser> GameUser { get; }
        void OnClickPlate();
        
        IObservable<APModel> ApModelAsObservable { get; }
        IObservable<int> OnUpdateAPRecoveryTimeAsObservale { get; }
        IObservable<BPModel> BpModelAsObservable { get; }
        IObservable<int> OnUpdateBPRecoveryTimeAsObservale { get; }
    }
}

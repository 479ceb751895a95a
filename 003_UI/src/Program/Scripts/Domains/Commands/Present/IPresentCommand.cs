using UniRx;
using Program.Scripts.Domains.Present;

namespace Program.Scripts.Domains.Commands.Present
{
    /// <summary>
    /// プレゼントに関するデータ処理(データルール)を記述するコンポーネントインターフェース
    /// </summary>
    public interface IPresentCommand
    {
        /// <summary>
        /// プレゼントを受け取る(チュートリアル用にも)
        /// </summary>
        /// <param name="presents">受け取るプレゼント(全部受け取りの場合はnullを渡す)</param>
        IObservable<ReceivePresentResult> Receive(IPresent[] presents);

        /// <summary>
        /// 配布プレゼント受け取る
        /// </summary>
        IObservable<Unit> ReceiveDistributions();
    }
}

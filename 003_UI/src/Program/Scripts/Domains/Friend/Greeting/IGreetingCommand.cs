using UniRx;

namespace Program.Scripts.Domains.Friend.Greeting
{
    public interface IGreetingCommand
    {
        /// <summary>
        /// いいねを改修送るリクエストを行いいいねの回数をインクリメントする
        /// </summary>
        IObservable<GreetingResult> SendGreeting(int[] friendIDs);

        /// <summary>
        /// いいねを改修受け取るリクエストを行いいいねの回数をデクリメントする
        /// </summary>
        IObservable<GreetingResult> ReceiveGreeting(int[] friendIDs);

        /// <summary>
        /// いいねの状態を取得する
        /// </summary>
        IObservable<GreetingStatus> GetGreetingStatus();

        /// <summary>
        /// いいね送る時点でのサーバーのいいね送る残りカウント
        /// </summary>
        int GetSendCount { get; }

        /// <summary>
        /// いいね送る時点でのサーバーのいいね受け取る残りカウント
        /// </summary>
        int GetReceiveCount { get; }
    }
}

/*
 * Turns the chat notice icon on or off from the shared notification summary, depending on whether
 * unread chat exists. It reuses the base icon setup first, then subscribes to the summary. When a
 * socket manager exists, each emission of the chat main list switches the icon on.
 */
using Program.Scripts.Components.Chat;
using Program.Scripts.Components.SocketIO;
using Program.Scripts.Domains.MyData;
using UniRx;

namespace UI.Scripts.Parts
{
    public class NewArrivalsChatIconView : NoticeIconView
    {
        /// <summary>
        /// 初期化処理
        /// </summary>
        private void Awake() => Init();

        public new void Init()
        {
            //共通部分呼び出し
            base.Init();

            //新着のお知らせがすでに取得できている場合
            NotificationSummaryData.Instance.NotificationSummary.Subscribe(notification =>
            {
                //未読通知が存在するかの判定
                if (notification.ExistsUnReadChat())
                {
                    //未読通知あり
                    NoticeIconEnable();
                }
                else
                {
                    //未読通知なし
                    NoticeIconDisable();
                }
            }).AddTo(this);

            // 新着フラグ更新処理
            ChatIndexMessageComponent chatIndexMessageComponent = ChatIndexMessageComponent.Instance;
            // The chat-list subscription is made only if the socket manager exists when Init runs.
            if (SocketIOComponent.Manager != null)
            {
                chatIndexMessageComponent.ChatMainListObservable.Subscribe(_ =>
                {
                    // This enables the icon on every list emission, whatever the unread state.
                    SetNoticeIconEnableState(true);
                }).AddTo(this);
            }
        }
    }
}

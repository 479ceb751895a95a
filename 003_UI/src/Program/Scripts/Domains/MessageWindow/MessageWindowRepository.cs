/*
 * Provides message window data through one lazily created shared instance. It forwards
 * message-group fetches and ReadMessage calls to a loader built on the HTTP layer and the shared
 * API client.
 */
using System.Collections.Generic;
using Program.Scripts.Components.Communication;
using Program.Scripts.Infrastructures.Http.MessageWindow;
using Program.Scripts.Infrastructures.Loaders.MessageWindow;
using UniRx;

namespace Program.Scripts.Domains.MessageWindow
{
    public class MessageWindowRepository
    {
        /// <summary>
        /// Holds the single instance. Because the constructor is private, GetInstance is the only
        /// way to obtain a repository.
        /// </summary>
        static MessageWindowRepository _instance;

        private readonly MessageWindowLoader _loader;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private MessageWindowRepository(MessageWindowLoader loader)
        {
            _loader = loader;
        }

        /// <summary>
        /// インスタンスを返すメソッド
        /// </summary>
        /// <returns></returns>
        public static MessageWindowRepository GetInstance()
        {
            if (_instance == null)
            {
                _instance = new MessageWindowRepository(
                    new MessageWindowLoader(
                        new MessageWindowHttp(
                            ApiClient.GetInstance()
                        )
                    )
                );
            }

            return _instance;
        }

        /// <summary>
        /// メッセージの取得
        /// </summary>
        public IObservable<List<MessageGroup>> GetMessages()
        {
            return _loader.GetMessages();
        }

        /// <summary>
        /// Passes the message group ID through to the loader and returns its observable. That
        /// observable signals with Unit, which carries no data.
        /// </summary>
        public IObservable<Unit> ReadMessage(uint messageGroupId)
        {
            return _loader.ReadMessage(messageGroupId);
        }
    }
}

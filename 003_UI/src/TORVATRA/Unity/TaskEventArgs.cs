/*
 * Holds the data for one asynchronous task event and is marked obsolete. The constructor fixes the
 * class and event kinds and starts an empty Parameters dictionary. Torvatra.ReceiveTaskEvent fills
 * that dictionary under the keys result and error before raising the event, and Result and Error
 * only read those two keys back.
 */
using System;
using System.Collections.Generic;

namespace TORVATRA.Unity
{
    /// <summary>
    /// 非同期タスクのイベントの情報を保持するクラス
    /// </summary>
    /// <seealso cref="TaskEventClassType"/>
    /// <seealso cref="TaskEventType"/>
    /// <seealso cref="TaskEventHandler"/>
    [Obsolete("use TORVATRA.Unity.SdkPlugin instead.")]
    public class TaskEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TaskEventArgs"/> class.
        /// </summary>
        /// <param name="classType">タスククラスの種類</param>
        /// <param name="eventType">イベントの種類</param>
        public TaskEventArgs(TaskEventClassType classType, TaskEventType eventType)
        {
            ClassType = classType;
            EventType = eventType;
            // Created here so the getters below never meet a null dictionary, even when no result
            // or error was added.
            Parameters = new Dictionary<string, object>();
        }

        /// <summary>
        /// タスククラスの種類を取得します。
        /// </summary>
        public TaskEventClassType ClassType
        {
            get;
            private set;
        }

        /// <summary>
        /// イベントの種類を返す
        /// </summary>
        public TaskEventType EventType
        {
            get;
            private set;
        }

        /// <summary>
        /// 追加情報辞書を取得する
        /// </summary>
        internal IDictionary<string, object> Parameters
        {
            get;
            private set;
        }

        /// <summary>
        /// タスクに成功したときの情報を取得する
        /// </summary>
        /// <remarks>
        /// ResponseListenerの場合は実行された要求結果を、
        /// TextExistenceListenerの場合は存在を含めてテキストに関する情報を、
        /// NicknameExistenceListenerの場合は存在を含めてニックネーム情報を、
        /// ActiveListenerの場合はアクティブ状態を含めてニックネーム情報をまた、他の場合はnullを返します。
        /// </remarks>
        public object Result
        {
            get
            {
                object result;

                // Null comes back both when the key is absent and when null was stored under it,
                // so callers can't tell the two apart.
                if (this.Parameters.TryGetValue("result", out result))
                {
                    return result;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// タスクに失敗したときの情報を取得する。
        /// </summary>
        public Exception Error
        {
            get
            {
                object error;

                // The stored value must be a string. Each read wraps it in a new Exception that
                // carries only that message, so two reads give distinct objects that were never
                // thrown.
                if (this.Parameters.TryGetValue("error", out error))
                {
                    return new Exception((string)error);
                }
                else 
                {
                    return null;
                }
            }
        }
    }
}

/*
 * Message group contract on UniRx streams: GetMessages emits the list; ReadMessage takes an
 * unsigned group ID and emits only Unit.
 */
using System;
using System.Collections.Generic;
using Program.Scripts.Domains.MessageWindow;
using UniRx;

namespace Program.Scripts.Infrastructures.Http.MessageWindow
{
    public interface IMessageWindowHttp
    {
        IObservable<List<MessageGroup>> GetMessages();
        IObservable<Unit> ReadMessage(uint messageGroupId);
    }
}

/*
 * Builds a ReceivedHistory from a present log message: receivedDateTime is read as Unix time and
 * cast to DateTime, and the content is built from the detail text and content fields.
 */
using System;
using App.Models;
using Program.Scripts.Domains.Present.PresentContent;
using Program.Scripts.Utils;

namespace Program.Scripts.Domains.Present.ReceivedHistory
{
    public class ReceivedHistoryFactory
    {
        public static ReceivedHistory Make(PresentLog protobuf)
        {
            UnixTime time        = new UnixTime(protobuf.receivedDateTime);
            PresentContent.PresentContent content = PresentContentFactory.Make(protobuf.presentDetailText, protobuf.content);

            return new ReceivedHistory(content, (DateTime) time);
        }
    }
}

/*
 * Converts a break-limit item protobuf into a plain object, casting the item id and consume count
 * to int and keeping the resource id string unchanged.
 */
using App.Models;
using BattleStage.Scripts.Domain.BattleUnit;
using Program.Scripts.Domains.Character.Master;
using Program.Scripts.Domains.Character.Status;
using ADB = App.Models;

namespace Program.Scripts.Domains.Character.BreakLimit
{
    public class BreakLimitItem
    {
        public BreakLimitItem(ADB.BreakLimitItem protobuf)
        {
            ItemID = (int)protobuf.itemID;
            ResourceID = protobuf.resourceID;
            ConsumeCount = (int)protobuf.consumeCount;
        }

        public int ItemID { get; }
        public string ResourceID { get;  }
        public int ConsumeCount { get; }
    }
}

/*
 * States of a limited quest, numbered 0 to 3 in declaration order.
 */
#nullable enable

namespace Program.Scripts.Domains.EventLimitedQuest
{
    public enum LimitedQuestStatus
    {
        Locked,              //受注できない
        Unlockable,          //受注できる
        Unlocked,            //受注中
        ChallengeLimitReached,//挑戦回数が上限に達している
    }
}

/*
 * Gives one static entry point to the player's state. The data objects are forwarded from their
 * own shared instances, while Token, GameUser, Guild and FunctionBlockadeInfo are plain fields
 * that stay null until other code assigns them.
 */
using Program.Scripts.Domains.Auth;
using Program.Scripts.Domains.FunctionBlockade;
using Program.Scripts.Domains.Guild;
using Program.Scripts.Domains.NotificationSummary;

namespace Program.Scripts.Domains.MyData
{
    public static class MyData
    {
        public static Token Token;
        public static ConsumablePointData PointData => ConsumablePointData.Instance;
        public static ConsumableCurrencyData CurrencyData => ConsumableCurrencyData.Instance;
        public static HavingData HavingData => HavingData.Instance;
        public static GameUser.GameUser GameUser;
        public static NotificationSummaryData NotificationSummaryData => NotificationSummaryData.Instance;
        public static IGuild Guild;
        public static FunctionBlockadeInfo FunctionBlockadeInfo;
        /// <summary>
        /// The first read creates the shared progress object, which at once starts its chapter
        /// fetch.
        /// </summary>
        public static MainQuestProgress MainQuestProgress => MainQuestProgress.Instance;
    }
}

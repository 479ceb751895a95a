/*
 * Holds a battle's PvP flag as a reactive property and relays notification text through a UniRx
 * Subject. Send pushes a string to every observer subscribed through OnSenedMessageAsObservable at
 * that moment. The static helpers format the texts for a skill that had no target or was blocked
 * by a debuff.
 */
using UniRx;

namespace BattleStage.Scripts.Domain
{
    public class BattleSystemNotifyMessageManager
    {
        public const string PvPNotUsedSkillText = "アリーナのバトル中はスキル予約できません";
        public const string PvPNotUsedOracleAssistText = "アリーナのバトル中は\nオラクルアシストの予約はできません";
        public const string PvPNotUsedAutoModeText = "アリーナのバトルはスキルや\nオラクルアシストが全てオートで行われます";

        public BattleSystemNotifyMessageManager(bool isPvP)
        {
            IsPvP = new ReactiveProperty<bool>();
            IsPvP.Value = isPvP;

            // A plain Subject keeps no history, so later subscribers miss earlier messages.
            _showMessage = new Subject<string>();
        }

        public ReactiveProperty<bool> IsPvP { get; private set; }

        private Subject<string> _showMessage;

        public IObservable<string> OnSenedMessageAsObservable()
        {
            return _showMessage;
        }

        public void Send(string message)
        {
            _showMessage.OnNext(message);
        }

        public static string CreateNotUsedSkillMessage(string skillName)
        {
            return string.Format("対象者が存在しなかったため、\n{0}を使用できませんでした", skillName);
        }

        public static string CreateDebuffMessage(string debuffName, string skillName)
        {
            return string.Format("{0}状態のため\n{1}を使用できませんでした", debuffName, skillName);
        }
    }
}

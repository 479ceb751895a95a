/*
 * Turns a BP record from App.Models into a BPModel, passing bp, maxBp and recoverSeconds in that
 * order.
 */
using App.Models;

namespace Program.Scripts.Domains.GameUser
{
    /// <summary>
    /// BPModelの生成クラス
    /// </summary>
    public class BPFactory
    {
        public BPFactory() { }

        public static BPModel Make(BP bpRecovery)
        {
            return new BPModel(
                bpRecovery.bp,
                bpRecovery.maxBp,
                bpRecovery.recoverSeconds
            );
        }
    }
}

/*
 * Turns an AP record from App.Models into an APModel, passing ap, maxAp and recoverSeconds in that
 * order.
 */
using App.Models;

namespace Program.Scripts.Domains.GameUser
{
    /// <summary>
    /// APModelの生成クラス
    /// </summary>
    public class APFactory
    {
        public APFactory() { }

        public static APModel Make(AP ap)
        {
            return new APModel(
                ap.ap,
                ap.maxAp,
                ap.recoverSeconds
            );
        }
    }
}

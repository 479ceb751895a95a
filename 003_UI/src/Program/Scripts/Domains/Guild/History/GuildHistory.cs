/*
 * Holds one guild history entry as a single detail text fixed at construction.
 */
namespace Program.Scripts.Domains.Guild.History
{
    public class GuildHistory
    {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="text">詳細テキスト</param>
        public GuildHistory(string text)
        {
            DetailText = text;
        }

        /// <summary>詳細テキスト</summary>
        public string DetailText { get; }
    }
}

/*
 * Shows one guild history entry as a one-based number plus its description text.
 */
using UI.Scripts.Interfaces.Guild;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Guild
{
    public class GuildHistoryView : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("ギルドヒストリーID")]
        private Text _guildHistoryIdText;

        [SerializeField]
        [Tooltip("ギルドヒストリーテキスト")]
        private Text _guildHistoryText;
        
        /// <summary>
        /// The display number is the ID plus one: ID 0 shows "1" and ID 4 shows "5".
        /// </summary>
        public void Bind(IGuildHistoryViewModel viewModel)
        {
            // No.1 ~ でカウントするためoriginal id + 1とする。
            _guildHistoryIdText.text = (viewModel.GuildHistoryID + 1).ToString();
            
            // ギルドヒストリーテキスト
            _guildHistoryText.text = viewModel.GuildHistoryDescription;
        }
    }
}

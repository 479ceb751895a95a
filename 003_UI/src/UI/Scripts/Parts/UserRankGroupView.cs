/*
 * Shows the player's rank number and experience gauge from the MyData game user; at or above the
 * maximum level it shows the maximum level and a full gauge.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    public class UserRankGroupView : MonoBehaviour
    {
        [SerializeField]
        private Text _userRankNumberText;
        [SerializeField]
        private GameObject _userRankGauge;

        public void Bind()
        {
            _userRankNumberText.text = isMaxRank() ? Program.Scripts.Domains.MyData.MyData.GameUser.MaxLevel.ToString() : Program.Scripts.Domains.MyData.MyData.GameUser.Rank.ToString();
            // The ratio is computed in float, so 30 of 120 experience gives a fill of 0.25 instead
            // of an integer 0.
            _userRankGauge.GetComponent<Image>().fillAmount = isMaxRank() ? 1f : (float)Program.Scripts.Domains.MyData.MyData.GameUser.Exp / Program.Scripts.Domains.MyData.MyData.GameUser.NeedExpAll;
        }

        private bool isMaxRank()
        {
            return Program.Scripts.Domains.MyData.MyData.GameUser.Rank >= Program.Scripts.Domains.MyData.MyData.GameUser.MaxLevel;
        }
    }
}

using UI.Scripts.Interfaces.Battle;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Battle
{
    /// <summary>
    /// The body of the rank-up popup after a quest: the rank and the AP limit before and after.
    /// </summary>
    public class BattleResultPopupRankupView : MonoBehaviour
    {
        [SerializeField] private Text _beforeRank;
        [SerializeField] private Text _afterRank;
        [SerializeField] private Text _beforeMaxAP;
        [SerializeField] private Text _afterMaxAP;

        public void Bind(IBattleResultPopupRankupViewModel viewModel)
        {
            _beforeRank.text = viewModel.BeforeRank.ToString();
            _afterRank.text = viewModel.AfterRank.ToString();
            _beforeMaxAP.text = viewModel.BeforeMaxAP.ToString();
            _afterMaxAP.text = viewModel.AfterMaxAP.ToString();
        }
    }
}

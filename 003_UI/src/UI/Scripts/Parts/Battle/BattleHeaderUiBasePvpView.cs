/*
 * Fills the arena header from its view model: names are set once, each HP gauge follows its rate
 * stream, and the time left is set to the full limit and then counted down once a second after the
 * battle starts.
 */
using System;
using UI.Scripts.Interfaces.Battle;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Battle
{
    /// <summary>
    /// The arena battle header: both players' names and HP gauges, and the time left, which
    /// counts down from the start of the battle until it ends.
    /// </summary>
    public class BattleHeaderUiBasePvpView : MonoBehaviour
    {
        [SerializeField] private Text _playerNameText;
        [SerializeField] private Image _playerHpGauge;
        [SerializeField] private Text _rivalNameText;
        [SerializeField] private Image _rivalHpGauge;
        [SerializeField] private Text _limitedTimeText;

        public void Bind(IBattleHeaderUiBasePvpViewModel viewModel)
        {
            BindUser(viewModel.Player, _playerNameText, _playerHpGauge);
            BindUser(viewModel.Rival, _rivalNameText, _rivalHpGauge);

            // The full limit is shown until the battle starts.
            _limitedTimeText.text = viewModel.LimitedTime.ToString();
            // Interval first emits 0 after one second, hence the extra minus one: with a limit of
            // 60 the text reads 60, then 59 after one second, and 0 after sixty; Math.Max keeps it
            // from going below 0, and TakeUntil stops the ticks when the battle ends.
            viewModel.StartBattle
                .SelectMany(_ => Observable.Interval(TimeSpan.FromSeconds(1)).TakeUntil(viewModel.EndBattle))
                .Select(elapsed => Math.Max(0, viewModel.LimitedTime - (int)elapsed - 1))
                .Subscribe(rest => _limitedTimeText.text = rest.ToString())
                .AddTo(this);
        }

        /// <summary>
        /// The name is written once; only the gauge follows later changes, through fillAmount.
        /// </summary>
        private void BindUser(IBattlePvpUserInfoViewModel user, Text nameText, Image hpGauge)
        {
            nameText.text = user.UserName;
            user.HpGaugeRate.Subscribe(rate => hpGauge.fillAmount = rate).AddTo(this);
        }
    }
}

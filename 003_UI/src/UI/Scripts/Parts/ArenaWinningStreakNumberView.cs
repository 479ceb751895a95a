/*
 * Shows the arena winning streak. The view is hidden for streaks below 2, and the number is capped
 * at 999 to fit three digits. Bind sets both the visibility and the text from the view model's
 * streak value.
 */
using UI.Scripts.Interfaces.Arena;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// アリーナ連勝回数に使用するView
    /// </summary>
    public class ArenaWinningStreakNumberView : MonoBehaviour
    {
        /// <summary>
        /// アリーナでの連勝回数を表示するText
        /// </summary>
        [SerializeField, Header("アリーナでの連勝数を表示するText")]
        private Text _arenaWinningStreakNumberText;

        /// <summary>
        /// 数値が大きくなった時の制限を監視する
        /// 3桁分で作成。
        /// </summary>
        private const int MAXIMUM_VALUE_DISPLAY_POINT = 999;

        /// <summary>
        /// 表示させる際の最小値.
        /// </summary>
        private const int MINIMUM_VALUE_DISPLAY_POINT = 2;
        
        /// <summary>
        /// ViewModelの値を使用して、リソースを設定してViewのオブジェクトを生成する
        /// </summary>
        /// <param name="arenaWinningStreakNumberViewModel">アリーナ連勝回数のViewModel</param>
        public void Bind(IArenaWinningStreakNumberViewModel arenaWinningStreakNumberViewModel)
        {
            // 2連勝以上で連勝数を表示する。
            gameObject.SetActive(IsDisplayWinningStreak(arenaWinningStreakNumberViewModel.WinningStreakNumber));
            
            // The text is written whether or not the view ended up visible.
            _arenaWinningStreakNumberText.text = GetShowArenaWinningStreakNumberToString(arenaWinningStreakNumberViewModel.WinningStreakNumber); // 連勝数を表示する
        }
        
        /// <summary>
        /// アリーナ対戦に使用した時に表示する連勝数を設定する関数
        /// 数字が3桁に入らない場合の入れ替え処理。
        /// </summary>
        /// <param name="arenaWinningStreakNumber">アリーナ連勝数</param>
        /// <returns>表示する連勝数の文字列</returns>
        private string GetShowArenaWinningStreakNumberToString(int arenaWinningStreakNumber)

        {
            // Caps the value at 999, so 1234 shows as 999 and 5 shows as 5. Concatenating with an
            // empty string turns the number into text.
            return Mathf.Min(arenaWinningStreakNumber, MAXIMUM_VALUE_DISPLAY_POINT) + ""; // 連勝数
        }
        
        /// <summary>
        /// 2連勝以上で連勝数を表示する
        /// </summary>
        /// <param name="winningStreak">連勝数</param>
        /// <returns>該当２以上なら表示</returns>
        private bool IsDisplayWinningStreak(int winningStreak)

        {
            // Streaks of 0 and 1, and any negative value, hide the view. A streak of 2 or more
            // shows it.
            return (2 <= winningStreak);
        }
    }
}

/*
 * Displays an arena match result with each number capped to a fixed width. Bind stores the view
 * model, and Start's subscription calls Initialize once a non-null model arrives. Ranking points
 * are capped at 99999, points gained at 99, and wins and losses at 9999 each. The point change is
 * shown as a plus or minus amount depending on the outcome, with its size capped at 99.
 */
using UI.Scripts.Interfaces.Arena;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// Only one of the two change texts is written and the other is hidden, chosen by IsVictory.
    /// </summary>
    public class ArenaResultInformationView : MonoBehaviour
    {
        /// <summary>
        /// 増加ランキングポイントTextFormat
        /// ＋\d*の形で表記する。
        /// </summary>
        private const string INCREACE_RANKING_POINT_TEXT_FORMAT = "+{0}";
        
        /// <summary>
        /// 減少ランキングポイントTextFormat
        /// －\d*の形で表記する。
        /// </summary>
        private const string DECREMENT_RANKING_POINT_TEXT_FORMAT = "-{0}";
        
        /// <summary>
        /// 5桁表示の最大値
        /// </summary>
        private const int MAXIMUN_DISPLAY_DIGIT_NUMBER_FIVE = 99999;
        
        /// <summary>
        /// 4桁表示の最大値
        /// </summary>
        private const int MAXIMUN_DISPLAY_DIGIT_NUMBER_FOUR = 9999;
        
        /// <summary>
        /// 2桁表示の最大値
        /// </summary>
        private const int MAXIMUM_DISPLAY_DIGIT_NUMBER_TWO = 99;
        
        /// <summary>
        /// 現在保有するランキングポイント
        /// </summary>
        [SerializeField, Header("現在のランキングポイント")]
        private Text _currentRankingPoint;
        
        /// <summary>
        /// 増減ランキングポイントに関するText
        /// 上が勝利の増加に関して
        /// </summary>
        [SerializeField, Header("増加ランキングポイント")]
        private Text _increaceRankingPoint;

        /// <summary>
        /// 増減ランキングポイントに関するText
        /// 下が敗北の減少に関して
        /// </summary>
        [SerializeField, Header("減少ランキングポイント")]
        private Text _decrementRankingPoint;
        
        /// <summary>
        /// 獲得ランキングポイント
        /// </summary>
        [SerializeField, Header("獲得ランキングポイント")]
        private Text _obtainPoint;

        /// <summary>
        /// 現時点の勝利数
        /// </summary>
        [SerializeField, Header("勝利数")]
        private Text _victoryCount;

        /// <summary>
        /// 現時点の敗北数
        /// </summary>
        [SerializeField, Header("敗北数")]
        private Text _loseCount;
        
        /// <summary>
        /// アリーナ結果情報画面のViewModel
        /// </summary>
        private ReactiveProperty<IArenaResultInformationViewModel> _viewModel
            = new ReactiveProperty<IArenaResultInformationViewModel>();

        /// <summary>
        /// ViewModelをセットする
        /// </summary>
        /// <param name="arenaResultInformationViewModel">アリーナ結果情報画面のViewModel</param>
        public void Bind(IArenaResultInformationViewModel arenaResultInformationViewModel)
        {
            // Setting the property triggers Initialize through the subscription made in Start.
            _viewModel.Value = arenaResultInformationViewModel;
        }

        /// <summary>
        /// 初期化を行う
        /// </summary>
        /// <param name="resultViewModel">アリーナ結果情報画面のViewModel</param>
        private void Initialize(IArenaResultInformationViewModel resultViewModel)
        {
            // 最大桁数９９９９９であるため、５桁分表示する。
            _currentRankingPoint.text = System.Math.Min(
                resultViewModel.HavingRankingPoint, MAXIMUN_DISPLAY_DIGIT_NUMBER_FIVE).ToString();
            // 最大桁数９９であるため、２桁分表示する。
            _obtainPoint.text = System.Math.Min(
                resultViewModel.ObtainPvpPoint, MAXIMUM_DISPLAY_DIGIT_NUMBER_TWO).ToString();
            // 最大桁数9999であるため、4桁分表示する
            _victoryCount.text = System.Math.Min(
                resultViewModel.VictoryCount, MAXIMUN_DISPLAY_DIGIT_NUMBER_FOUR).ToString();
            // Losses share the 9999 cap with wins, so 12345 losses display as 9999. Math.Min does
            // not raise negative values, which print as they are.
            _loseCount.text = System.Math.Min(
                resultViewModel.LoseCount, MAXIMUN_DISPLAY_DIGIT_NUMBER_FOUR).ToString();
            
            // 結果 Rpの増減をして、最大桁数表示を行う。
            SetResultRankingPoint(resultViewModel.IsVictory, resultViewModel.ResultRankingPoint);
        }

        /// <summary>
        /// 結果となるランキングポイントの設定メソッド
        /// 勝利した時は＋【０～９９】
        /// 敗北した場合は－【０～９９】
        /// </summary>
        /// <param name="isVictory">勝利判定</param>
        /// <param name="resultRankingPoint">増減RP</param>
        private void SetResultRankingPoint(bool isVictory, int resultRankingPoint)
        {
            // 最大桁数が99であるため、2桁分表示する。
            var updatedRp = System.Math.Min(System.Math.Abs(resultRankingPoint), MAXIMUM_DISPLAY_DIGIT_NUMBER_TWO);

            // 勝利ならRPの増減数を出す
            if (isVictory)
            {
                // The sign comes from isVictory, not from the value. A victory with -15 shows +15,
                // and a loss of 150 points shows -99 after the cap.
                _decrementRankingPoint.gameObject.SetActive(false);
                _increaceRankingPoint.text = string.Format(INCREACE_RANKING_POINT_TEXT_FORMAT, updatedRp);
            }
            // 敗北ならRPの増減数を出す
            else
            {
                // On a loss, the plus text is hidden and the minus text carries the capped amount.
                _increaceRankingPoint.gameObject.SetActive(false);
                _decrementRankingPoint.text = string.Format(DECREMENT_RANKING_POINT_TEXT_FORMAT, updatedRp);
            }
        }

        /// <summary>
        /// 生成時の処理を行う
        /// </summary>
        private void Start()
        {
            // The filter drops the initial null, so Initialize runs only for real models.
            _viewModel
                .Where(x => x != null)
                .Subscribe(Initialize);
        }
    }
}

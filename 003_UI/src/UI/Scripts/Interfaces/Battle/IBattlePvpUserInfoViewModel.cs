using UniRx;

namespace UI.Scripts.Interfaces.Battle
{
    /// <summary>
    /// One player's info panel in PvP.
    /// </summary>
    public interface IBattlePvpUserInfoViewModel
    {
        /// <summary>
        /// HPゲージの割合
        /// </summary>
        ReactiveProperty<float> HpGaugeRate { get; }

        /// <summary>
        /// プロフィール画像
        /// </summary>
        string UserIconResourceId { get; }

        /// <summary>
        /// ユーザー名
        /// </summary>
        string UserName { get; }

        /// <summary>
        /// クラスID
        /// </summary>
        int ClassId { get; }
        
        /// <summary>
        /// ランキングポイント
        /// </summary>
        int RankingPoint { get; }
    }
}

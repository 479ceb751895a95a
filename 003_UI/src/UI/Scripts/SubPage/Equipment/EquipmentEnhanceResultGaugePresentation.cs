/*
 * Holds the inputs for one gauge segment: the fill runs from BeforeExperience to AfterExperience,
 * measured against MaxExperience, over AnimeTime seconds.
 */
namespace UI.Scripts.SubPage.Equipment
{
    /// <summary>
    /// 経験値ゲージ用のパラメーター
    /// </summary>
    public class EquipmentEnhanceResultGaugePresentation
    {
        /// <summary>
        /// Values are stored as given; GenerateGaugePresentation supplies AnimeTime already
        /// multiplied by the two-second total.
        /// </summary>
        public EquipmentEnhanceResultGaugePresentation(long beforeExperience,long afterExperience, long maXExperience,float animeTime)
        {
            BeforeExperience =  beforeExperience;
            AfterExperience =  afterExperience;
            MaxExperience = maXExperience;
            AnimeTime = animeTime;
        }
        
        /// <summary>
        /// 強化前の経験値
        /// </summary>
        public long BeforeExperience { get; }

        /// <summary>
        /// 強化後の経験値
        /// </summary>
        public long AfterExperience { get; }
        
        /// <summary>
        /// 上昇方向の経験値
        /// </summary>
        public long MaxExperience { get; }

        /// <summary>
        /// アニメーション時間
        /// </summary>
        public float AnimeTime { get; }
    }
}

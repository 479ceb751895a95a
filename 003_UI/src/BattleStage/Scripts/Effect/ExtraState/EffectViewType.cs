namespace BattleStage.Scripts.Effect.ExtraState
{
    /// <summary>
    /// エフェクトの呼び出しタイプ
    /// </summary>
    public enum EffectViewType
    {
        /// <summary>付与時</summary>
        Add = 0,
        /// <summary>解除時</summary>
        Expire = 1,
        /// <summary>付与継続・解除タイミングで呼び出し</summary>
        Continue = 2,
        /// <summary>発動</summary>
        Activate=3,
    }
}

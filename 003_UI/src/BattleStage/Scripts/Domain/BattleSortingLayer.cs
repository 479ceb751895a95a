using UnityEngine;

namespace BattleStage.Scripts.Domain
{
    /// <summary>
    /// レイヤー種類
    /// </summary>
    public class BattleSortingLayer
    {
        /// <summary>
        /// These strings must match the sorting and layer names set up in the Unity project; a
        /// rename there breaks lookups silently.
        /// </summary>
        public const string Default = "Default";

        /// <summary>
        /// アバター（外部参照）
        /// </summary>
        public const string Avatar = "Avatar";

        /// <summary>
        /// アバター
        /// </summary>
        public const string Operator = "ActionAvatar";
        /// <summary>
        /// エフェクト
        /// </summary>
        public const string Effect = "Effect";
        /// <summary>
        /// 操作キャラエフェクト
        /// </summary>
        public const string EffectOperator = "EffectOperator";
        /// <summary>
        /// 味方エフェクト
        /// </summary>
        public const string CommonEffect = "CommonEffect";
        /// <summary>
        /// 割り込み対象者
        /// </summary>
        public const string InsertTarget = "InsertTarget";
        /// <summary>
        /// 被弾エフェクト
        /// </summary>
        public const string HitEffect = "HitEffect";

        /// <summary>
        /// レイヤー名からIndex値を取得する
        /// ※ レイヤーが取得できない時は 0 (Default) を返す
        /// </summary>
        public static int ToIntLayerValue(string name)
        {
            // NameToLayer returns -1 for a layer name not defined in the project's tag and layer
            // settings.
            var value = LayerMask.NameToLayer(name);

            // An unknown name falls back to 0 rather than -1, because -1 cannot be assigned as a
            // GameObject layer.
            return ((value != -1) ? value : 0);
        }
    }


}

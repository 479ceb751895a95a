/*
 * Parses one camera-quake entry from a list of split strings into a power, a starting frame and a
 * quake type; index 0 of the list is not read.
 */
using System.Collections.Generic;
using BattleStage.Scripts.Components.Camera.QuakeAnimation;

namespace BattleStage.Scripts.Avatar
{
    public class AvatarCameraQuakeAction
    {
        public const int INDEX_QUAKE_POWER = 1; //対象が持っている揺れの強さ
        public const int INDEX_ACTION_FLAME = 2; //アクションフレーム
        public const int INDEX_QUAKE_TYPE = 3; //揺れのタイプの引数  QuakeAnimationType を使う

        private const float ADJUSTMENT_KEY_PARAMETER = 0.05f; //秒間フレーム60プログラムに対してキー60
        public float QuakePower { get; } //揺れ
        public int FlameSize { get; } //揺れが始まるフレーム
        public QuakeAnimationType QuakeType { get; private set; } //揺れのタイプ

        public AvatarCameraQuakeAction(List<string> splitData)
        {
            // The raw integer is scaled by 0.05, so "20" gives a power of 1.0; text that is not an
            // integer makes int.Parse throw.
            QuakePower = int.Parse(splitData[INDEX_QUAKE_POWER]) * ADJUSTMENT_KEY_PARAMETER;
            FlameSize = int.Parse(splitData[INDEX_ACTION_FLAME]);
            // The parse ignores case, and an unknown name throws.
            QuakeType = (QuakeAnimationType)System.Enum.Parse(typeof(QuakeAnimationType), splitData[INDEX_QUAKE_TYPE], true);
        }
    }
}

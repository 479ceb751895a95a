/*
 * Holds one target-zoom camera entry parsed from split strings: its starting frame, a scale value,
 * the target type, and the GameObject to zoom to, which the caller passes in and can replace later
 * with SetTargetObject.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BattleStage.Scripts.Avatar
{
    public class AvatarCameraTargetZoomAction
    {
        public const int INDEX_CAMERA_TYPE = 0; //配置 //使わないので、どこでもよい
        public const int INDEX_ACTION_FLAME = 1; //アクションフレーム
        public const int INDEX_CAMERA_SCALE = 2; //引き時間
        public const int INDEX_CAMERA_TARGET = 3; //カメラターゲット

        public float ScaleSize { get; } // スケールカーブの値
        public int FlameSize { get; } //ターゲットズームのフレーム //1始まり
        public GameObject TargetObject { get; private set; } //ターゲット対象
        public AvatarCameraTargetType TargetType { get; private set; } //ターゲットズームのターゲット  AvatarCameraTargetType を使う

        public AvatarCameraTargetZoomAction(GameObject targetObject, List<string> splitData)
        {
            // Parsed as an integer and stored as a float, so the text must be a whole number.
            ScaleSize = int.Parse(splitData[INDEX_CAMERA_SCALE]);
            FlameSize = int.Parse(splitData[INDEX_ACTION_FLAME]);
            // The parse ignores case, and an unknown name throws.
            TargetType = (AvatarCameraTargetType) System.Enum.Parse(typeof(AvatarCameraTargetType), splitData[INDEX_CAMERA_TARGET], true);
            TargetObject = targetObject;
        }

        public void SetTargetObject(GameObject targetObject)
        {
            TargetObject = targetObject;
        }

    }
}

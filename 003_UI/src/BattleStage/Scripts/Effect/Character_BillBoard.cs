/*
 * Keeps this object facing the same way as the battle's game camera by copying the camera's
 * rotation every frame; with IsAutoFace off it neither fetches the camera nor rotates.
 */
using BattleStage.Scripts.Controller;
using UnityEngine;
using UnityEngine.Serialization;

namespace BattleStage.Scripts.Effect {

    [DisallowMultipleComponent]
    public class Character_BillBoard : MonoBehaviour {
        public Camera TargetToFace;
        public bool IsAutoFace = true;

        private void Start() {
            if (!IsAutoFace) return;
            TargetToFace = BattleController.Instance.GameCamera;
        }
        
        private void Update () {
            if(!IsAutoFace) return;
            if (TargetToFace == null)
                TargetToFace = BattleController.Instance.GameCamera;
            transform.rotation = TargetToFace.transform.rotation;
        }
    }
}

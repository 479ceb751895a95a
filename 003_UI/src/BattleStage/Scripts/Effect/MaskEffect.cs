/*
 * Switches the shaders of a SpriteStudio root's two mix materials so a target is masked by a
 * sprite. The root's parts are searched for alphamask0 and alphamask1. With neither present, both
 * materials go back to the configured former shader. Otherwise the 01_MIX material gets an in- or
 * out-mask shader plus the mask texture, and the 02_MIX material gets the operator mask shader.
 */
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;

namespace BattleStage.Scripts.Effect {
    public class MaskEffect : MonoBehaviour {
        
        [SerializeField]
        [Header("マスクされる側のマスク部分を透過するシェーダ(alphahmask0が対象)")]
        private Shader _targetInMask;
        
        [SerializeField]
        [Header("マスクされる側のマスク部分以外を透過するシェーダ(alphahmask1が対象)")]
        private Shader _targetOutMask;
        
        [SerializeField]
        [Header("マスクする側のシェーダ")]
        private Shader _operatorMask;
        
        [SerializeField]
        [Header("マスク画像")]
        private Sprite _maskSprite;

        [SerializeField]
        [Header("変更前のシェーダ")]
        private Shader _beforeShader;

        private const string ALPHA_MASK_NAME_0 = "alphamask0";
        private const string ALPHA_MASK_NAME_1 = "alphamask1";

        public void ChangeShader(Script_SpriteStudio_Root root) {
            string partsName = GetPartsName(root);
            if(string.IsNullOrEmpty(partsName)) {
                ResetMaterials(root);
                return;
            }
            ChangeShaderFromPatrsName(partsName, root);
        }

        private void ChangeShaderFromPatrsName(string partsName, Script_SpriteStudio_Root root) {
            List<Material> targetMaterials = GetTargetMaterials(root);
            if (targetMaterials.All(x => x == null)) return;

            if (partsName == ALPHA_MASK_NAME_0) {
                targetMaterials[0].shader = _targetOutMask;
            } else if (partsName == ALPHA_MASK_NAME_1) {
                targetMaterials[0].shader = _targetInMask;
            }
            targetMaterials[0].SetTexture("_MaskTex", _maskSprite.texture);
            targetMaterials[1].shader = _operatorMask;
        }

        /// <summary>
        /// An ID of -1 is treated as absent, and alphamask0 is listed first, so it wins when both
        /// parts exist. Example: IDs -1 and 4 give alphamask1, and the target material then gets
        /// _targetInMask.
        /// </summary>
        private string GetPartsName(Script_SpriteStudio_Root root) {
            var tupleList = new List<Tuple<int, string>>();
            tupleList.Add(Tuple.Create(root.IDGetParts(ALPHA_MASK_NAME_0), ALPHA_MASK_NAME_0));
            tupleList.Add(Tuple.Create(root.IDGetParts(ALPHA_MASK_NAME_1), ALPHA_MASK_NAME_1));

            if (tupleList.All(x => x.Item1 == -1)) {
                return string.Empty;
            }

            return tupleList.First(x => x.Item1 != -1).Item2;
        }

        private Material GetMaterial(string materialName, Script_SpriteStudio_Root root) {
            // Matches by substring: returns the first material in TableMaterial order whose name
            // contains materialName, or null.
            return root.TableMaterial.FirstOrDefault(x => x.name.Contains(materialName));
        }

        /// <summary>
        /// ターゲット側、マスク側両方のマテリアルを返す
        /// </summary>
        private List<Material> GetTargetMaterials(Script_SpriteStudio_Root root) {
            // Index 0 is the masked target's material and index 1 the masking side's; both callers
            // rely on this order.
            return new List<Material> { GetMaterial("01_MIX", root), GetMaterial("02_MIX", root) };
        }

        /// <summary>
        /// Restores _beforeShader on both materials; used when the root has no mask part.
        /// </summary>
        private void ResetMaterials(Script_SpriteStudio_Root root) {
            List<Material> targetMaterial = GetTargetMaterials(root);
            
            if (targetMaterial.All(x => x == null)) return;

            var zeroMaterial = targetMaterial[0];
            var beforeShader = _beforeShader;
            targetMaterial[1].shader = beforeShader;
            zeroMaterial.shader = beforeShader;
        }
    }
}

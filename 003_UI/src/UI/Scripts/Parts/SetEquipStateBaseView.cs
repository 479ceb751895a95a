/*
 * Fills the main, sub and random effect labels of an equipment panel from an Equipment object, and
 * hides the panel when none is bound. Bind must run before SetActive, because SetActive reads the
 * equipment stored by Bind to decide whether showing is allowed.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Vexe.Runtime.Extensions;
using Program.Scripts.Domains.Equipment;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// 装備の能力部分のViewクラスのベース
    /// </summary>
    public class SetEquipStateBaseView : MonoBehaviour
    {
        /// <summary> 効果を表示するテキストのフォーマット </summary>
        private const string EFFECT_TEXT_FORMAT = "{0}%";

        /// <summary> メイン効果テキスト </summary>
        [SerializeField] private Text _mainEffectText;
        /// <summary> メイン効果のテキスト増加値 </summary>
        [SerializeField] private Text _mainEffectUpwardValueText;
        /// <summary> サブ効果のテキスト </summary>
        [SerializeField] private Text _subEffectText;
        /// <summary> サブ効果のテキスト増加値 </summary>
        [SerializeField] private Text _subEffectUpwardValueText;
        /// <summary> ランダム効果のテキスト </summary>
        [SerializeField] private Text _RandomEffectText;
        /// <summary> ランダム効果のテキスト増加値 </summary>
        [SerializeField] private Text _RandomEffectUpwardValueText;
        /// <summary> 装備 </summary>
        Program.Scripts.Domains.Equipment.Equipment _equipment;

        /// <summary>
        /// バインド
        /// </summary>
        /// <param name="equipment">表示する装備</param>
        public void Bind(Program.Scripts.Domains.Equipment.Equipment equipment)
        {
            // The equipment is stored even when null, which is what later makes SetActive hide the
            // panel.
            _equipment = equipment;
            if (_equipment != null)
            {
                // The main value text is shown exactly as the equipment provides it, while the sub
                // and random values get a percent sign appended, so a SubEffectValue of 15 shows
                // "15%".
                _mainEffectText.text = _equipment.MainEffect;
                _mainEffectUpwardValueText.text = _equipment.MainEffectCurrentValue;
                _subEffectText.text = _equipment.SubEffect;
                _subEffectUpwardValueText.text = string.Format(EFFECT_TEXT_FORMAT, _equipment.SubEffectValue);
                _RandomEffectText.text = _equipment.RandomEffect;
                _RandomEffectUpwardValueText.text = string.Format(EFFECT_TEXT_FORMAT, _equipment.RandomEffectValue);
            }
        }

        /// <summary>
        /// 表示状態の設定
        /// </summary>
        /// <param name="active">表示状態で有効ならtrue</param>
        public void SetActive(bool active)
        {
            // With no equipment bound, a request to show is turned into a hide, so an empty panel
            // is never displayed; a request to hide always goes through.
            if (_equipment == null)
            {
                active = false;
            }
            gameObject.SetActive(active);
        }
    }
}

/*
 * Shows one selectable subject card for a character, equipment or item, depending on which Bind
 * overload is called. Each overload takes the thumbnail component from its own NodeFactory
 * instance and binds the view model to it. It then writes the acquisition count through
 * SetAcquitionNumber and keeps the selection marker in step with the view model's IsSelected
 * stream. Only the node factory that matches the overload is touched, so the other two thumbnail
 * areas keep whatever state the prefab gives them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Utage;
using UI.Scripts;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Parts;
using UI.Scripts.Interfaces.SelectScreen;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UniRx;
using UniRx.Triggers;
using UI.Scripts.Parts;
using Vexe.Runtime.Extensions;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.Skill;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Shop;
using Program.Scripts.Extensions;

namespace UI.Scripts.Parts.SelectScreen
{
    /// <summary>
    /// Viewクラス:選択用アイテム
    /// </summary>
    public class SelectSubjectView : MonoBehaviour
    {
        /// <summary>獲得数表示フォーマット</summary>
        private const string ACQUISITION_NUMBER_FORMAT = "×{0}";

        /// <summary>キャラサムネイル表示エリア</summary>
        [SerializeField]
        [Header("キャラサムネイルNode")]
        UI.Scripts.Utils.NodeFactory _charaThmbnailNode;

        /// <summary>装備サムネイル表示エリア</summary>
        [SerializeField]
        [Header("装備サムネイルNode")]
        UI.Scripts.Utils.NodeFactory _equipThmbnailNode;

        /// <summary>アイテムサムネイル表示エリア</summary>
        [SerializeField]
        [Header("アイテムサムネイルNode")]
        UI.Scripts.Utils.NodeFactory _itemThmbnailNode;

        /// <summary>獲得数表示テキスト</summary>
        [SerializeField]
        [Header("獲得数")]
        Text _acquisitionText;

        /// <summary>選択状態表示オブジェクト</summary>
        [SerializeField]
        [Header("選択状態GameObject")]
        GameObject _selectObject;

        /// <summary>
        /// バインド
        /// </summary>
        /// <param name="viewModel">ビューモデル</param>
        public void Bind(ISelectCharacterSubjectViewModel viewModel)
        {
            // The NodeFactory must already hold an instance carrying CommonUnitThumbnail for this
            // Bind call to reach it; all three display flags are passed as false.
            _charaThmbnailNode.Instance.GetComponent<CommonUnitThumbnail>()
                .Bind(viewModel, false, false, false);
            SetAcquitionNumber(viewModel.AcquitionNumber);
            // The subscription is tied to this component's lifetime by AddTo(this), so it stops
            // when the GameObject is destroyed.
            viewModel.IsSelected.Subscribe(isSelect =>
                {
                    _selectObject.SetActive(isSelect);
                })
                .AddTo(this);
        }

        /// <summary>
        /// バインド
        /// </summary>
        /// <param name="viewModel">ビューモデル</param>
        public void Bind(ISelectEquipmentSubjectViewModel viewModel)
        {
            // Same flow as the character overload, but through the equipment node and
            // CommonEquipmentThumbnail, whose Bind takes two flags instead of three.
            _equipThmbnailNode.Instance.GetComponent<CommonEquipmentThumbnail>()
                .Bind(viewModel, false, false);
            SetAcquitionNumber(viewModel.AcquitionNumber);
            viewModel.IsSelected.Subscribe(isSelect =>
            {
                _selectObject.SetActive(isSelect);
            })
            .AddTo(this);
        }

        /// <summary>
        /// バインド
        /// </summary>
        /// <param name="viewModel">ビューモデル</param>
        public void Bind(ISelectItemSubjectViewModel viewModel)
        {
            // Item thumbnails are bound with the view model alone, without display flags.
            _itemThmbnailNode.Instance.GetComponent<CommonItemThumbnail>().Bind(viewModel);
            SetAcquitionNumber(viewModel.AcquitionNumber);
            viewModel.IsSelected.Subscribe(isSelect =>
                {
                    _selectObject.SetActive(isSelect);
                })
                .AddTo(this);
        }

        /// <summary>
        /// 獲得数を表示
        /// </summary>
        /// <param name="acquitionNumber">獲得数</param>
        private void SetAcquitionNumber(int acquitionNumber)
        {
            // The count is placed after a multiplication sign, so 3 becomes "×3"; zero and
            // negative values are shown as they are.
            _acquisitionText.text = string.Format(ACQUISITION_NUMBER_FORMAT, acquitionNumber);
        }
    }
}

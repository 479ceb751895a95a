/*
 * Shows either a character-status list or an equipment-status list in a horizontally sliding view.
 * Each Bind overload first destroys every child of the display node. It then hands the list to the
 * matching limited controller. When that controller is not assigned, the view is left empty.
 */
using System.Collections.Generic;
using UI.Scripts.Common.InfiniteScroll.Limited;
using UI.Scripts.Interfaces.Character.Common;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.Utils;
using UnityEngine;
using Object = UnityEngine.Object;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// 横にスライドできる装備選択の一覧表示を行うクラス
    /// </summary>
    public class SlideListEView : MonoBehaviour
    {
        private const bool WORLD_POSITION_STAYS = false;

        /// <summary>
        /// スクロールでオブジェクトを表示する場所
        /// </summary>
        [SerializeField] private GameObject _slideListViewNode;

        /// <summary>
        /// キャラの状態を表示したPrefabのオブジェクト
        /// </summary>
        [SerializeField] private CommonThumbnailCharacterStatusView _characterStatusView;

        /// <summary>
        /// 装備の状態を表示したPrefabのオブジェクト
        /// </summary>
        [SerializeField] private CommonThumbnailEquipmentStatusView _equipmentStatusView;

        /// <summary>
        /// Receives character lists. When unassigned, character Binds only clear the node.
        /// </summary>
        [SerializeField] private CharacterStatusControllerLimited _characterStatusControllerLimited;

        /// <summary>
        /// Receives equipment lists. When unassigned, equipment Binds only clear the node.
        /// </summary>
        [SerializeField] private EquipmentStatusControllerLimited _equipmentStatusControllerLimited;

        /// <summary>
        /// キャラクター情報の初期化を行う
        /// </summary>
        /// <param name="characterStatusViewModels"></param>
        public void Bind(List<ICommonThumbnailCharacterStatusViewModel> characterStatusViewModels)
        {
            // Clearing runs before the null check, so old entries are removed even when no
            // controller exists.
            ClearView();

            if (_characterStatusControllerLimited == null)
            {
                return;
            }

            _characterStatusControllerLimited.Bind(characterStatusViewModels);
        }

        /// <summary>
        /// 装備情報の初期化
        /// </summary>
        /// <param name="equipmentStatusViewModels"></param>
        public void Bind(List<ICommonThumbnailEquipmentStatusViewModel> equipmentStatusViewModels)
        {
            // Same order as the character overload: clear first, then hand off if a controller
            // exists.
            ClearView();

            if (_equipmentStatusControllerLimited == null)
            {
                return;
            }

            _equipmentStatusControllerLimited.Bind(equipmentStatusViewModels);
        }

        /// <summary>
        /// すべてのObjectを削除する
        /// </summary>
        private void ClearView()
        {
            // Removes every child of the node, regardless of what created it.
            _slideListViewNode.transform.DestroyChildren();
        }
    }
}

/*
 * Binds up to four equipment thumbnails into fixed slots, choosing each slot by the item's TypeId,
 * and turns off their New icon. Lists that are empty or longer than EquipSetMaxSize are ignored
 * entirely. For example, a list of five binds nothing.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// 装備セットしている装備品リスト
    /// </summary>
    public class EquipSetListView : MonoBehaviour
    {
        /// <summary>セット可能最大数</summary>
        private const int EquipSetMaxSize = 4;

        /// <summary>装備品コントローラー</summary>
        [SerializeField]
        private List<NodeFactory> _equipListNode;

        /// <summary>
        /// バインド
        /// </summary>
        public void Bind(List<ICommonEquipmentThumbnailViewModel> equipSetList)
        {
            CreateEquipThumbnailList(equipSetList);
        }

        /// <summary>
        /// 装備サムネイルリストの作成
        /// </summary>
        private void CreateEquipThumbnailList(List<ICommonEquipmentThumbnailViewModel> equipSetList)
        {
            if (equipSetList.Count <= 0 || EquipSetMaxSize < equipSetList.Count)
            {
                return;
            }

            equipSetList.ForEach(equipment =>
            {
                // TypeId cast to int indexes the slot list. Two items with the same TypeId bind
                // the same slot, and the later item wins.
                var equipThumbnail = _equipListNode[(int)equipment.TypeId].Instance.GetComponent<CommonEquipmentThumbnail>();
                equipThumbnail.Bind(equipment, false, false);
                equipThumbnail.SetNewIcon(false);
            });
        }
    }
}

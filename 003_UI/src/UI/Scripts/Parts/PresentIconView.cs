/*
 * Shows one icon for a present. Bind destroys the icon made by the previous call, then looks up a
 * builder by present type and instantiates the matching prefab as a child of this object.
 * Equipment and character builders pass the resource ID, grade and equipment or character type to
 * their thumbnails. Items, summon tickets and selected tickets all use the item prefab with just
 * the resource ID. _instantiatedIcon is the only state shared between calls, and it holds the icon
 * created most recently.
 */
using System;
using System.Collections.Generic;
using Program.Scripts.Domains.Present;
using UI.Scripts.Common;
using UI.Scripts.Interfaces.Parts;
using UI.Scripts.PageViewModels.Battle;
using UnityEngine;
using PresentContent = Program.Scripts.Domains.Present.PresentContent;

namespace UI.Scripts.Parts
{
    public class PresentIconView : MonoBehaviour
    {
        [Header("通常アイテムのプレハブ")]
        [SerializeField] private GameObject _item;
 
        [Header("装備アイテムのプレハブ")]
        [SerializeField] private GameObject _equip;

        [Header("キャラクタータイプのプレハブ")]
        [SerializeField] private GameObject _character;

        [Header("召喚券（抽選券）のプレハブ（現在使われていない）")]
        [SerializeField]private GameObject _summonTicket;
        
        [Header("選択券のプレハブ（現在使われていない）")]
        [SerializeField]private GameObject _selectedTicket;

        private GameObject _instantiatedIcon;

        /// <summary>
        /// A new dictionary is built on every read, so each Bind allocates one. A PresentType
        /// outside these five keys makes the indexer throw KeyNotFoundException.
        /// </summary>
        private Dictionary<PresentContent.PresentType, Action<IPresentViewModel>> _iconFactory 
            => new Dictionary<PresentContent.PresentType, Action<IPresentViewModel>>
        {
            {PresentContent.PresentType.Equipment, CreateEquipment},
            {PresentContent.PresentType.Character, CreateCharacter},
            {PresentContent.PresentType.Item, CreateItem},
            {PresentContent.PresentType.SummonTicket, CreateItem},
            {PresentContent.PresentType.SelectedTicket, CreateItem}
        };

        public void Bind(IPresentViewModel viewModel)
        {
            if (_instantiatedIcon != null)
            {
                // Unity defers Destroy until the end of the frame, so the old and new icons both
                // exist in the hierarchy for the rest of this frame.
                Destroy(_instantiatedIcon);
            }
            _iconFactory[viewModel.PresentType](viewModel);
        }

        private void CreateEquipment(IPresentViewModel viewModel)
        {
            var equipmentThumbnailViewModel = new CompleteRewardEquipmentThmbanilViewModel(viewModel.Icon.ResourceID,
                viewModel.Grade, viewModel.EquipType);
            // worldPositionStays is false, so the prefab keeps its local layout under this
            // transform.
            _instantiatedIcon = Instantiate(_equip, this.gameObject.transform, false);
            // Equipment thumbnails get both flags false; character thumbnails below get both true.
            _instantiatedIcon.GetComponent<CommonEquipmentThumbnail>().Bind(equipmentThumbnailViewModel, false, false);
        }

        private void CreateCharacter(IPresentViewModel viewModel)
        {   
            var equipmentThumbnailViewModel = new CompleteRewardCharacterThmbanilViewModel(viewModel.Icon.ResourceID, 
                viewModel.Grade, viewModel.CharacterType);
            _instantiatedIcon = Instantiate(_character, this.gameObject.transform, false);
            _instantiatedIcon.GetComponent<CommonUnitThumbnail>().Bind(equipmentThumbnailViewModel, true, true);
        }

        private void CreateItem(IPresentViewModel viewModel)
        {
            var equipmentThumbnailViewModel = new CompleteRewardItemThmbanilViewModel(viewModel.Icon.ResourceID);
            _instantiatedIcon = Instantiate(_item, this.gameObject.transform, false);
            // Item thumbnails take only the resource ID, with no grade or type.
            _instantiatedIcon.GetComponent<CommonItemThumbnail>().Bind(equipmentThumbnailViewModel);
        }
    }
}

/*
 * Shows the equipment list page: Bind wires child views, the owned-count texts and the sort
 * controls, then rebuilds the scrolling list each time the equipment sort/filter value changes.
 * The sort-order toggle pushes a new sort/filter value, which reaches UpdateViewItems through the
 * SortFilter subscription in Bind. Start separately loads and plays the page's background music.
 */
using System;
using System.Collections.Generic;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Equipment.EquipmentSortFilter;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Extensions;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Common;
using UI.Scripts.Parts.PartsViewModels.Common;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.PageViewModels.Equipment
{
    using Character = Program.Scripts.Domains.Character.Character;
    public class EquipmentListView : MonoBehaviour
    {
        #region Object

        [SerializeField] private GameObject _slideListFPartsNode;
        [SerializeField] private SlideListFView _slideListF;
        [SerializeField, Tooltip("キャラ所持枠拡大ボタン")] private NodeFactory _plusButtonEquipmentNode;
        [SerializeField] private Text _sortNameText;
        [SerializeField] private Text _haveEquipNumberTextCurrent;
        [SerializeField] private Text _haveEquipNumberTextMax;
        [SerializeField] private Button _sortButton;
        [SerializeField] private Toggle _sortOrderToggle;
        [SerializeField] private Button _setButton;
        [SerializeField] private Button _enhanceButton;
        [SerializeField] private GameObject _footerAViewNode;
        [SerializeField] private FooterAView _footerA;
        [SerializeField] private NodeFactory _categoryPlateViewNode;
        [SerializeField] private NodeFactory _plusButtonViewNode;
        [SerializeField] private GameObject _chatButton;
        [SerializeField] private NodeFactory _chatButtonNode;
        /// <summary>
        /// Set by Bind and read by the SortFilter callback on every rebuild.
        /// </summary>
        private List<Character> _havingCharacter;

        #endregion

        #region EventStream

        public IObservable<Unit> OnClickSortButton()
        {
            return _sortButton.OnClickAsObservable(30);
        }

        public IObservable<Unit> OnClickSetButton()
        {
            return _setButton.OnClickAsObservable(30);
        }

        public IObservable<Unit> OnClickEnhanceButton()
        {
            return _enhanceButton.OnClickAsObservable(30);
        }

        #endregion
        /// <summary>
        /// Call once per page instance: each call instantiates another footer and adds more
        /// subscriptions, all tied to this component's lifetime by AddTo(this).
        /// </summary>
        public void Bind(ICategoryPlateViewModel categoryPlateViewModel, EquipmentPlusButtonViewModel equipmentPlusButtonViewModel, Equipments equipments, List<Character> havingCharacter, List<Program.Scripts.Domains.Equipment.Equipment> newEquipments)
        {
            _havingCharacter = havingCharacter;
            BindFooterViews();
            // CategoryPlateViewのセット
            var categoryPlateView = _categoryPlateViewNode.Instance.GetComponent<CategoryPlateView>();
            categoryPlateView.Bind(categoryPlateViewModel);

            _chatButtonNode.Instance.SetActive(true);

            var plusButtonView = _plusButtonViewNode.Instance.GetComponent<PlusButtonView>();
            plusButtonView.Bind(equipmentPlusButtonViewModel);

            // Set here with ToString(); UpdateViewItems later overwrites it with ToDisplayName()
            // on each rebuild.
            _sortNameText.text = equipments.SortFilter.Value.SortType.ToString();
            _haveEquipNumberTextCurrent.text = equipments.Count.ToString();
            // Stays live: whenever the maximum possession changes, its Equipment value is written
            // into the max text.
            HavingData.Instance.MaxPossesion.Select(x => x.Equipment)
                .SubscribeToText(_haveEquipNumberTextMax)
                .AddTo(this);

            // Each value emitted here tears down and rebuilds the list, so the sort order and
            // filter take effect only through this stream.
            equipments.SortFilter
                .Subscribe(value =>
                {
                    UpdateViewItems(equipments, _havingCharacter, newEquipments);
                })
                .AddTo(this);

            _sortOrderToggle
                .OnValueChangedAsObservable()
                .Subscribe(isOn =>
                {
                    // Toggle on gives Descending, off gives Ascending.
                    var sortOrder = isOn ? SortOrder.Descending : SortOrder.Ascending;
                    // Pushes a copy of the current sort/filter with only the order changed, which
                    // fires the SortFilter subscription above and rebuilds the list.
                    equipments.SortFilter.OnNext(
                        equipments.SortFilter.Value.WithSortOrder(sortOrder, EquipmentPageType.EquipmentList));
                })
                .AddTo(this);
        }
        
        private void BindFooterViews()
        {
            // Creates a new FooterAView copy under the footer node on every Bind call.
            Instantiate(_footerA, _footerAViewNode.transform);
        }
        
        private void UpdateViewItems(Equipments equipments, List<Character> characters, List<Program.Scripts.Domains.Equipment.Equipment> newEquipments)
        {
            _sortNameText.text = equipments.SortFilter.Value.SortType.ToDisplayName();
            // Clears the previous list so only one SlideListFView exists under the node.
            _slideListFPartsNode.transform.DestroyChildren();
            var vm = Instantiate(_slideListF, _slideListFPartsNode.transform);
            // Tied to vm rather than this, so the press subscription is disposed when this list
            // instance is destroyed at the next rebuild.
            vm.OnPressEquipment()
                .Subscribe(equip =>
                {
                    vm.TransitionToDetailPage(equip);
                })
                .AddTo(vm);
            // Passes null for the two optional arguments on this list page.
            vm.Bind(equipments, characters, EquipmentPageType.EquipmentList, null, null, newEquipments);
        }
        
        private void Start()
        {
            BgmSoundLoader.LoadMyPage()
                .Subscribe((audioClip) =>
                {
                    // Skips playback when loading yields no clip.
                    if (audioClip == null) { return; }
                    SingletonMonoBehaviour<SoundPlayer>.Instance.PlayBgm(audioClip);
                })
                .AddTo(this);
        }
    }
}

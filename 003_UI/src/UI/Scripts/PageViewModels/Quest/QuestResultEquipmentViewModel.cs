/*
 * Wraps an equipment drop from a quest result so it serves both as the result row and as its own
 * thumbnail view model. Effect names and values, grade and type are read live from the equipment.
 * Rarity, got count and level are fixed when the object is built. A click or long press opens a
 * common popup with a thumbnail and flavor text for material equipment, or the equipment detail
 * page for anything else.
 */
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.PageViewModels.Equipment;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UniRx;
using EquipmentClass = Program.Scripts.Domains.Equipment.Equipment;
using EquipType = Program.Scripts.Domains.Equipment.EquipType;

namespace UI.Scripts.PageViewModels.Quest
{
    public class QuestResultEquipmentViewModel : IResultEquipmentViewModel, ICommonEquipmentThumbnailViewModel
    {
        private readonly EquipmentClass _equipment;
        /// <summary>
        /// Shared by the transition lookup and the button subscription, so the close handler
        /// listens to the same popup that was opened.
        /// </summary>
        private const int POPUP_ID = 65;
        private const string POPUP_TEXT_FORMAT = "{0}\n{1}";
        /// <summary>
        /// The lock and gray-out streams are created once per instance and only ever hold false;
        /// IsLock also reports false.
        /// </summary>
        private readonly IObservable<bool> _isLock = new BoolReactiveProperty(false);
        private readonly IObservable<bool> _isGrayOuted = new BoolReactiveProperty(false);

        public QuestResultEquipmentViewModel(EquipmentClass equipment, BattleStage.Scripts.Domain.Item.DropItemRarity rarity, int gotCount, int level = 0)
        {
            _equipment = equipment;
            Rarity = rarity;
            GotCount = gotCount;
            EquipmentLevel = level;
        }

        public BattleStage.Scripts.Domain.Item.DropItemRarity Rarity { get; }


        public string EquipmentName => _equipment.Name;

        public int GotCount { get; }

        public string MainEffectName => _equipment.MainEffect;

        /// <summary>
        /// The main, sub and random values are the raw integers held by the equipment, passed to
        /// the view unformatted.
        /// </summary>
        public int MainEffectValue => _equipment.Main.RawValue;

        public string SubEffectName => _equipment.SubEffect;

        public int SubEffectValue => _equipment.Sub.RawValue;

        public string RandomEffectName => _equipment.RandomEffect;

        public int RandomEffectValue => _equipment.Random.RawValue;

        public ICommonEquipmentThumbnailViewModel ThumbnailViewModel => this;
        public int EquipmentID => _equipment.EquipmentID;
        public int EquipmentLevel { get; }
        public bool IsGradeDisplay => true;
        public int Grade => _equipment.Grade;
        public EquipType TypeId => _equipment.TypeId;
        public bool IsLock => false;
        public IObservable<bool> IsLockObservable => _isLock;
        public IObservable<bool> IsGrayOuted => _isGrayOuted;
        public bool IsNew => false;
        public bool IsTouchable => true;
        public string EquipmentResourceID => _equipment.EquipmentResourceId;


        public void OnClick()
        {
            ShowDetailPage();
        }

        public void OnLongPress()
        {
            ShowDetailPage();
        }

        private void ShowDetailPage()
        {
            if (_equipment.IsMaterial)
            {
                var transition = PopupController.Instance.GetCommonPopupTransition(POPUP_ID);
                transition.Config.BodyText =
                    string.Format(POPUP_TEXT_FORMAT, _equipment.Name, _equipment.Group.FlavorText);
                // A second view model is built for the popup thumbnail using the equipment's
                // current level, not the level given to this instance, which defaults to 0.
                var data = new QuestResultEquipmentViewModel(_equipment, Rarity, GotCount, _equipment.CurrentLevel);
                transition.Config.BindForOtherPrefab = o =>
                    o.GetComponent<CommonEquipmentThumbnail>().Bind(data, false, false);

                // Any popup button closes the popup.
                PopupController.Instance.ObservableCommonPopupSelectButton(POPUP_ID)
                    .Subscribe(_ => { PopupController.Instance.CloseStartAsCoroutine(); });
            }
            else
            {
                var transition = PopupController.Instance.GetTransition<EquipmentDetailTransition>();
                // The detail page is bound to a new EquipmentViewModel built from the same
                // equipment.
                transition.Bind(new EquipmentViewModel(_equipment, null));
                TransitionController.Instance.Transition(transition);
            }
        }
    }
}

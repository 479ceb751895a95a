/*
 * Builds the pick-up display data for a gacha category. Each equipment and character goods entry
 * is wrapped in its own view model, the entries are counted, and each list goes to a list view
 * model. Both list view models receive the same pair of prev/next click observers, so a click
 * handled by either one is pushed into the same streams. isSinglePickup is computed from the
 * combined count, so both lists learn whether the category has at most one pick-up across
 * characters and equipment together.
 */
namespace Program.Scripts.Domains.GachaCategory
{
    using Program.Scripts.Domains.Character;
    using Program.Scripts.Domains.Equipment;
    using System.Collections.Generic;
    using System.Linq;
    using UI.Scripts.Interfaces.Gacha;
    using UI.Scripts.PageViewModels.Gacha;
    using UniRx;


    public class PickupInformation
    {
        /// <summary>
        /// Shared with both list view models. The list view model constructors receive next before
        /// prev, which is the reverse of this constructor's parameter order.
        /// </summary>
        private readonly IObserver<Unit> _clickPickUpNextStream;
        private readonly IObserver<Unit> _clickPickUpPrevStream;

        public PickupInformation(
            GachaCategory gachaCategory,
            IObserver<Unit> clickPickUpPrevStream,
            IObserver<Unit> clickPickUpNextStream
        )
        {
            this._clickPickUpNextStream = clickPickUpNextStream;
            this._clickPickUpPrevStream = clickPickUpPrevStream;
            // Takes every goods entry, whether IsPickUp is set or not. Both goods lists must be
            // non-null here, because Select throws on a null source.
            var pickUpEquipmentViewModels = gachaCategory.EquipmentGoodsList
                .Select(goods => new PickUpEquipmentInformationViewModel(goods))
                .Cast<IPickUpEquipmentInformationViewModel>()
                .ToList();

            var pickUpCharacterViewModels = gachaCategory.CharacterGoodsList
                .Select(goods => new PickUpCharacterInformationViewModel(goods))
                .Cast<IPickUpCharacterInformationViewModel>()
                .ToList();

            this.CharacterCount = pickUpCharacterViewModels.Count;
            this.EquipmentCount = pickUpEquipmentViewModels.Count;
            this.TotalCount = this.CharacterCount + this.EquipmentCount;
            // Uses the total across both kinds. For example, 1 character and 0 equipment gives
            // TotalCount 1, so the flag is true; 1 and 1 gives 2, so it is false. Zero goods also
            // gives true.
            bool isSinglePickup = this.TotalCount <= 1;
            this.PickUpCharacterInfo = this.CreatePickupCharacterInfomation(pickUpCharacterViewModels, isSinglePickup);
            this.PickUpEquipmentInfo = this.CreatePickupEquipmentInfomation(pickUpEquipmentViewModels, isSinglePickup);
        }

        public IGachaPickupCharacterInformationListViewModel PickUpCharacterInfo { get; }

        public IGachaPickupEquipmentInformationListViewModel PickUpEquipmentInfo { get; }

        public int TotalCount { get; }

        public int CharacterCount { get; }

        public int EquipmentCount { get; }

        private IGachaPickupEquipmentInformationListViewModel CreatePickupEquipmentInfomation(
            List<IPickUpEquipmentInformationViewModel> viewModelList,
            bool isSinglePickup
        )
        {
            return new GachaPickupEquipmentInformationListViewModel(
                viewModelList,
                _clickPickUpNextStream,
                _clickPickUpPrevStream,
                isSinglePickup
            );
        }

        private IGachaPickupCharacterInformationListViewModel CreatePickupCharacterInfomation(
            List<IPickUpCharacterInformationViewModel> viewModelList,
            bool isSinglePickup)
        {
            return new GachaPickupCharacterInformationListViewModel(
                viewModelList,
                _clickPickUpNextStream,
                _clickPickUpPrevStream,
                isSinglePickup
            );
        }
    }
}

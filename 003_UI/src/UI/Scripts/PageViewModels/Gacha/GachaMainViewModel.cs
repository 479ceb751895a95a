/*
 * Builds the gacha top page state from a list of categories and drives the pickup slider.
 * GachaMainViewModel maps each category, in list order, to a banner, a goods-type array, pickup
 * information, a visual view model and an emission-rate view model, so one index refers to the
 * same category in every list. Next, previous, reset and auto-slide events from four subjects are
 * merged and folded into a PickupSlideStatus stream, and each next, previous or reset event
 * restarts a four-second auto-slide timer. The two pickup list view models select a character or
 * equipment entry by index and forward next and previous clicks to observers supplied by the
 * caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.GachaCategory;
using Program.Scripts.Utils;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Gacha;
using UI.Scripts.Interfaces.Notice;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.PageViewModels.Common;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.SubPage.Gacha;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.PageViewModels.Gacha
{
    public class GachaMainViewModel : IGachaMainViewModel
    {
        private const string CATEGORY_PLATE_TITLE_NAME = "ガチャ";

        public GachaMainViewModel( List<GachaCategory> listGacha, IHavePointHeaderAViewModel havePointHeaderAViewModel, GameObject parentObject, ID gachaCategoryId)
        {
            CategoryPlateViewModel = new CategoryPlateViewModel( CATEGORY_PLATE_TITLE_NAME );
            HavePointHeaderMainCurrency = havePointHeaderAViewModel;
            HavePointHeaderGold = new HavePointHeaderGoldViewModel( parentObject );
            // Finds the position of the requested category: for category IDs [10, 20, 30] and a
            // requested 20 this gives 1, which then picks the initial banner.
            _gachaID = listGacha.IndexOf( x => x.GachaCategoryId.Value == gachaCategoryId.Value );
            // An unknown ID only logs a message and falls back to index 0, so the page opens on
            // the first category.
            if( _gachaID == -1 )
            {
                Debug.Log( ( gachaCategoryId.Value + "のガチャは見つかりませんでした。" ).yellow() );
                _gachaID  = 0;
            }
            // Every list below is mapped from listGacha in the same order, which is why this
            // banner index also indexes GachaType, PickUpInfo, GachaVisual and
            // EmissionRateViewModels.
            GachaBannerScrollViewModel = new GachaBannerScrollViewModel( CreateBannerList( listGacha ), _gachaID );
            GachaType = CreateGoodsTypeList( listGacha );
            PickUpInfo = CreatePickupInformationList( listGacha );
            GachaVisual = CreateGachaVisualViewModelList( listGacha );
            EmissionRateViewModels = listGacha.Select<GachaCategory, IEmissionRateViewModel>(gachaCategory => new EmissionRateViewModel(gachaCategory.EmissionRateId, gachaCategory.ResourceID)).ToList();
            // Next clicks map to +1, previous clicks to -1 and resets to 0; the 0 is a marker, not
            // a step, and the Scan below handles it separately.
            var mergedPickUpIndexStream = Observable.Merge( _clickPickUpNextStream.Select( _ => 1 ), _clickPickUpPrevStream.Select( _ => -1 ), _resetPickUpStream.Select( _ => 0 ) );
            // Each next, previous or reset event disposes the running timer and starts a fresh
            // four-second interval. Auto-sliding therefore begins only after the first such event,
            // and after each one it waits a full interval before the next tick.
            mergedPickUpIndexStream.Subscribe( _ => RestartPickUpAutoSliding( TimeSpan.FromSeconds( 4 ) ) );
            // Auto-slide ticks count as +1. Scan keeps a running index starting at (0, next):
            // next, next, prev gives indices 1, 2, 1 with directions true, true, false, and a
            // reset returns (0, true). The index is neither clamped nor wrapped here, and because
            // Scan keeps its state per subscription, each subscriber to PickupSlideStatus folds
            // its own index from the moment it subscribes.
            PickupSlideStatus = Observable.Merge( mergedPickUpIndexStream, _autoSlidePickUpStream.Select( _ => 1 ) ).Scan( new PickupSlideStatus( 0, true ),
                ( acc, current ) =>
                {
                    if( current == 0 ) return new PickupSlideStatus( 0, true );
                    var currentIndex = acc.CurrentIndex + current;
                    var isNext       = current > 0;
                    return new PickupSlideStatus( currentIndex, isNext );
                } );
        }

        public ICategoryPlateViewModel        CategoryPlateViewModel         { get; }
        public IHavePointHeaderAViewModel     HavePointHeaderMainCurrency    { get; }
        public IHavePointHeaderGoldViewModel  HavePointHeaderGold            { get; }
        public List<GoodsType[]>              GachaType                      { get; }
        public List<PickupInformation>        PickUpInfo                     { get; }
        public List<IGachaVisualViewModel>    GachaVisual                    { get; }
        public List<IEmissionRateViewModel>   EmissionRateViewModels         { get; }
        public IGachaBannerScrollViewModel    GachaBannerScrollViewModel     { get; }
        public IObservable<PickupSlideStatus> PickupSlideStatus { get; }

        /// <summary>
        /// The visual view models are cleaned up and the auto-slide interval is stopped here.
        /// </summary>
        public void CleanUp()
        {
            // Only the current interval is disposed; a later next, previous or reset event would
            // still start a new one, because the constructor's subscription stays active.
            StopPickUpAutoSliding();
            if( GachaVisual != null )
            {
                GachaVisual.ForEach( gachaVisual => gachaVisual.CleanUp() );
            }
        }

        public void OnClickEmissionRateButton( IEmissionRateViewModel emissionRateViewModel )
        {
            // The view passes back one of the emission-rate view models built in the constructor
            // from a category's EmissionRateId and ResourceID, and it is bound to the popup
            // transition before the transition starts.
            var transition = PopupController.Instance.GetTransition<EmissionRateTransition>();
            transition.Bind( emissionRateViewModel );
            TransitionController.Instance.Transition( transition );
        }

        private List<IEventBannarViewModel> CreateBannerList( List<GachaCategory> listGacha )
        {
            // Each banner carries only its category's ResourceID.
            List<IEventBannarViewModel> list = listGacha
                                                     .Select<GachaCategory, IEventBannarViewModel>( gc => new Notice.EventBannarViewModel( gc.ResourceID ) )
                                                     .ToList();
            return list;
        }

        private List<PickupInformation> CreatePickupInformationList( List<GachaCategory> listGacha )
        {
            // All PickupInformation objects share the same two subjects, so any next or previous
            // event pushed through them moves one common slide index rather than a per-category
            // one.
            var list = listGacha
                      .Select( gc => new PickupInformation( gc, _clickPickUpPrevStream, _clickPickUpNextStream ) )
                      .ToList();
            return list;
        }

        private List<GoodsType[]> CreateGoodsTypeList( List<GachaCategory> listGacha )
        {
            // ToArray copies each category's goods types into a fresh array at construction.
            return listGacha.Select( gc => gc.GoodsTypes.ToArray() ).ToList();
        }

        private List<IGachaVisualViewModel> CreateGachaVisualViewModelList( List<GachaCategory> listGacha )
        {
            var list = listGacha
                      .Select<GachaCategory, IGachaVisualViewModel>( gc => new GachaVisualViewModel( gc, HavePointHeaderMainCurrency, HavePointHeaderGold ) )
                      .ToList();
            return list;
        }
        
        private void RestartPickUpAutoSliding( TimeSpan timespan )
        {
            StopPickUpAutoSliding();
            // Observable.Interval fires first one interval after subscription and then repeats;
            // each tick goes into the auto-slide subject, which the Scan treats as a +1 step.
            _autoSlidingDiposable = Observable.Interval( timespan ).Subscribe( _ => { _autoSlidePickUpStream.OnNext( Unit.Default ); } );
        }

        private void StopPickUpAutoSliding()
        {
            // Null-conditional because no timer exists until the first next, previous or reset
            // event.
            _autoSlidingDiposable?.Dispose();
        }

        public void ResetPickUpIndex()
        {
            // Emits the 0 marker, which both rewinds the slide status to index 0 and restarts the
            // auto-slide timer.
            _resetPickUpStream.OnNext( Unit.Default );
        }
        
        public String GetCurrentBannerImageResourceID(int currentNumber)
        {
            // Indexes the banner list directly, so currentNumber must be within the banner count.
            return GachaBannerScrollViewModel.GachaBannerList[currentNumber].ResourceID;
        }

        /// <summary>
        /// Position of the initial category in listGacha; never -1 once the constructor's fallback
        /// has run.
        /// </summary>
        private int  _gachaID;
        /// <summary>
        /// The four subjects merged in the constructor: next and previous carry user clicks,
        /// auto-slide carries timer ticks, and reset is fed by ResetPickUpIndex.
        /// </summary>
        private readonly Subject<Unit> _clickPickUpNextStream = new Subject<Unit>();
        private readonly Subject<Unit> _clickPickUpPrevStream = new Subject<Unit>();
        private readonly Subject<Unit> _autoSlidePickUpStream = new Subject<Unit>();
        private readonly Subject<Unit> _resetPickUpStream     = new Subject<Unit>();
        /// <summary>
        /// Handle of the running auto-slide interval, replaced on every restart and disposed by
        /// StopPickUpAutoSliding.
        /// </summary>
        IDisposable _autoSlidingDiposable;

        private GameObject _view;
        private String     _emissionRateID;
    }
    
    /// <summary>
    /// Holds one category's pickup characters and publishes the selected one; next and previous
    /// clicks are not handled here but forwarded to observers supplied by the caller.
    /// </summary>
    public class GachaPickupCharacterInformationListViewModel : IGachaPickupCharacterInformationListViewModel
    {
        public GachaPickupCharacterInformationListViewModel(
            IEnumerable<IPickUpCharacterInformationViewModel> pickUpCharacterInformationViewModelList,
            IObserver<Unit> clickNextStream, IObserver<Unit> clickPrevStream, bool isSinglePickup)
        {
            _pickUpCharacterInformationViewModelList = pickUpCharacterInformationViewModelList;
            _clickNextStream = clickNextStream;
            _clickPrevStream = clickPrevStream;
            _selectedPickupCharacterViewModel = new ReactiveProperty<IPickUpCharacterInformationViewModel>();
            _isSinglePickup = isSinglePickup;
        }

        /// <summary>
        /// Counts every entry, null ones included.
        /// </summary>
        public int Count => _pickUpCharacterInformationViewModelList.Count();
        public bool IsSinglePickup => _isSinglePickup;

        public IObservable<IPickUpCharacterInformationViewModel> SelectedPickupCharacterViewModel =>
            _selectedPickupCharacterViewModel;

        public void SelectAtIndex(uint index, bool isSlideNext)
        {
            // Only non-null entries are counted and indexed: for [A, null, B], index 1 selects B,
            // and index 2 logs an error and leaves the selection unchanged.
            var characterCount = _pickUpCharacterInformationViewModelList
                .Count(viewModel => viewModel != null);
            if (characterCount <= index)
            {
                Debug.LogError($"indexがピックアップのキャラクターの範囲を超えています。index = {index}, characterCount = {characterCount}");
                return;
            }

            var characterViewModel = _pickUpCharacterInformationViewModelList.Where(viewModel => viewModel != null).ElementAt((int) index);
            // The direction is written onto the view model before it is published, so subscribers
            // see the direction that belongs to this selection. Re-selecting the current item
            // still updates the direction but publishes nothing, since ReactiveProperty skips
            // equal values.
            characterViewModel.IsSlideNext = isSlideNext;
            _selectedPickupCharacterViewModel.Value = characterViewModel;
        }

        public void OnClickNext()
        {
            _clickNextStream.OnNext(Unit.Default);
        }

        public void OnClickPrev()
        {
            _clickPrevStream.OnNext(Unit.Default);
        }

        private readonly IEnumerable<IPickUpCharacterInformationViewModel> _pickUpCharacterInformationViewModelList;

        private bool _isSinglePickup;
    
        private readonly ReactiveProperty<IPickUpCharacterInformationViewModel> _selectedPickupCharacterViewModel;
        private readonly IObserver<Unit> _clickNextStream;
        private readonly IObserver<Unit> _clickPrevStream;
    }

    /// <summary>
    /// Equipment counterpart of the character list view model, forwarding next and previous clicks
    /// the same way.
    /// </summary>
    public class GachaPickupEquipmentInformationListViewModel : IGachaPickupEquipmentInformationListViewModel
    {
        public GachaPickupEquipmentInformationListViewModel(
            IEnumerable<IPickUpEquipmentInformationViewModel> pickUpEquipmentInformationViewModelList,
            IObserver<Unit> clickNextStream, IObserver<Unit> clickPrevStream, bool isSinglePickup)
        {
            _pickUpEquipmentInformationViewModelList = pickUpEquipmentInformationViewModelList;
            _clickNextStream = clickNextStream;
            _clickPrevStream = clickPrevStream;
            _selectedPickupEquipmentViewModel = new ReactiveProperty<IPickUpEquipmentInformationViewModel>();
            _isSinglePickup = isSinglePickup;
        }

        public int Count => _pickUpEquipmentInformationViewModelList.Count();
        public bool IsSinglePickup => _isSinglePickup;

        public IObservable<IPickUpEquipmentInformationViewModel> SelectedPickupEquipmentViewModel =>
            _selectedPickupEquipmentViewModel;

        public void SelectAtIndex(uint index, bool isSlideNext)
        {
            // The range check uses the number of non-null entries; an index at or past it logs an
            // error and leaves the selection as it was.
            var equipmentCount = _pickUpEquipmentInformationViewModelList
                .Count(viewModel => viewModel != null);
            if (equipmentCount <= index)
            {
                Debug.LogError($"indexがピックアップの装備の範囲を超えています。index = {index}, equipmentCount = {equipmentCount}");
                return;
            }

            var equipmentViewModel = _pickUpEquipmentInformationViewModelList.ElementAt((int) index);
            // As with characters, the direction is stored on the view model before it becomes the
            // selected value.
            equipmentViewModel.IsSlideNext = isSlideNext;
            _selectedPickupEquipmentViewModel.Value = equipmentViewModel;
        }

        public void OnClickNext()
        {
            _clickNextStream.OnNext(Unit.Default);
        }

        public void OnClickPrev()
        {
            _clickPrevStream.OnNext(Unit.Default);
        }

        private readonly IEnumerable<IPickUpEquipmentInformationViewModel> _pickUpEquipmentInformationViewModelList;

        private bool _isSinglePickup;
    
        private readonly ReactiveProperty<IPickUpEquipmentInformationViewModel> _selectedPickupEquipmentViewModel;
        private readonly IObserver<Unit> _clickNextStream;
        private readonly IObserver<Unit> _clickPrevStream;
    }
}

/*
 * Backs the purchase confirmation popup for one shop goods entry. The constructor snapshots the
 * price, the owned balance and a preview view model that fits the goods type, and the view
 * subscribes to the Show…Popup streams to open result popups. A purchase click fetches the
 * showcase list again; ErrorCheck then checks stock and possession caps, and only after that does
 * BuyGoods send the buy request. A rejected check or buy plays the common error sound and pushes a
 * unit into one popup subject. A successful buy is kept in _shopBuyResult, which
 * OnClickSuccessPopup reads to choose between a new-character page, an episode popup, or closing
 * with a voice line.
 */
using System.Collections.Generic;
using System.Linq;
using AssetBundles;
using Program.Scripts.Components.Item;
using Program.Scripts.Components.Shop;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.Item;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.SelectedTicket;
using Program.Scripts.Domains.Shop;
using Program.Scripts.Domains.Shop.Currency;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.Interfaces.Shop;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Equipment;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.PageTransitions.Present;
using UI.Scripts.PageTransitions.Shop;
using UI.Scripts.PageTransitions.Unit;
using UI.Scripts.PageViewModels.SelectedTicket;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Shop
{
    public class
        PurchaseConfirmationViewModel : IPurchaseConfirmationViewModel
    {
        /// <summary>
        /// Each subject drives one popup, and the view reaches it through the matching Show…
        /// property below. Pushing Unit.Default means "open now" and carries no data.
        /// </summary>
        private readonly Subject<Unit> _showSuccessPopupSubject = new Subject<Unit>();
        private readonly Subject<Unit> _showNotEnoughCurrencyFailurePopupSubject = new Subject<Unit>();
        private readonly Subject<Unit> _showNotEnoughPointFailurePopupSubject = new Subject<Unit>();
        private readonly Subject<Unit> _showOutOfStockFailurePopupSubject = new Subject<Unit>();
        private readonly Subject<Unit> _showCharacterExcessPopupSubject = new Subject<Unit>();
        private readonly Subject<Unit> _showEquipmentExcessPopupSubject = new Subject<Unit>();
        private readonly Subject<Unit> _showItemExcessPopupSubject = new Subject<Unit>();
        private readonly Subject<Unit> _showReleaseCharacterEpisodePopupSubject = new Subject<Unit>();

        /// <summary>
        /// Together these two IDs identify the goods on the server. Both are fixed at construction
        /// and sent with the buy request.
        /// </summary>
        private int _salesItemID;
        private int _showCaseID;
        private Goods _goods;
        /// <summary>
        /// Observer supplied by the caller. A unit is pushed after a successful buy, after a
        /// summon-ticket buy and after a failed request, but not after a limit rejection or the
        /// out-of-stock case found before buying.
        /// </summary>
        private readonly IObserver<Unit> _updateShopList;

        private const string ASSET_BUNDLE_NAME = "outgame/voice/shop";
        /// <summary>
        /// Format pattern for the voice clip name: {0:D4} zero-pads the random number to four
        /// digits, so 3 becomes …_0003.
        /// </summary>
        private const string VOICE_RESOURCE_NAME = "Vo_Woman_Buy_Receptionist_{0:D4}";
        /// <summary>
        /// Upper bound on owned plus purchased count for Item goods. ErrorCheck rejects the
        /// purchase when the sum would pass it.
        /// </summary>
        private const int ITEM_MAXIMUM_AMOUNT = 999999999;

        /// <summary>
        /// Set only when a buy succeeds. OnClickSuccessPopup reads it, so that method must only run
        /// after a success.
        /// </summary>
        private ShopBuyResult _shopBuyResult;

        public PurchaseConfirmationViewModel(int showCaseID, Goods goods, IObserver<Unit> updateShopList)
        {
            _goods = goods;
            _showCaseID = showCaseID;
            _salesItemID = goods.SalesItemID;

            // Order matters here. PurchaseType must be assigned before SetShopThumbnailType, and
            // RequireCurrencyType before SetCurrency, because both helpers switch on those
            // properties rather than on their arguments.
            PurchaseType = goods.GoodsContents.Type;

            SetShopThumbnailType(goods.GoodsContents);

            RequireCurrencyType = goods.Currency.CurrencyType;

            // HaveCurrencyCount is read once here, so later balance changes do not update it.
            SetCurrency(goods.Currency);

            _updateShopList = updateShopList;
        }

        /// <summary>
        /// 商品種別
        /// </summary>
        public GoodsType PurchaseType { get; }

        /// <summary>
        /// キャラクタービューモデル
        /// </summary>
        public ICharacterListLargeViewModel CharacterViewModel { get; private set; }

        /// <summary>
        /// 武器ビューモデル
        /// </summary>
        public IEquipmentListLargeViewModel EquipmentViewModel { get; private set; }

        /// <summary>
        /// アイテムビューモデル
        /// </summary>
        public IItemPurchaseConfirmationViewModel ItemViewModel { get; private set; }

        /// <summary>
        /// 必要通貨タイプ
        /// </summary>
        public CurrencyType RequireCurrencyType { get; }

        /// <summary>
        /// 必要通貨数
        /// </summary>
        public int RequireCurrencyCount { get; protected set; }

        /// <summary>
        /// 所持通貨数
        /// </summary>
        public int HaveCurrencyCount { get; protected set; }

        /// <summary>
        /// ボーナス数
        /// </summary>
        public int BonusCount
        {
            // Reads straight from the goods passed to the constructor, not from a refreshed list.
            get { return _goods.GoodsContents.DiscountCount; }
        }

        private GameUser _gameUser
        {
            // Looked up on each access, so the possession limits come from the current user data.
            get { return MyData.GameUser; }
        }


        public void OnClickPurchaseButton()
        {
            // Fetches the showcase list again instead of trusting the goods passed in, so a
            // removed or sold-out entry is caught before buying. Take(1) ends the subscription
            // after the first list arrives.
            GoodsComponent.GetInstance().GetList(_showCaseID).Take(1).Subscribe(
                x =>
                {
                    // Matches by SalesItemID; the result is null when the entry is no longer
                    // listed.
                    var goodsData = x.GoodsList.FirstOrDefault(y => y.SalesItemID == _goods.SalesItemID);

                    ErrorCheck(goodsData);
                },
                ex =>
                {
                    Debug.LogError("Failed to Get:" + ex.Message);
                    throw ex;
                });
        }

        private void ErrorCheck(Goods goodsData)
        {
            // A missing entry is treated as out of stock and no request is sent.
            if (goodsData == null)
            {
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);

                _showOutOfStockFailurePopupSubject.OnNext(Unit.Default);
                return;
            }

            // The count comes from the freshly fetched entry, not from _goods.
            var goodsAmount = goodsData.GoodsContents.Currentcount;

            if (goodsData.GoodsContents.Type == GoodsType.Character)
            {
                var havingCharacterCount = HavingData.Instance.HavingCharacterCount.Value;
                // Rejects when owned plus bought would exceed the cap. For example, with a cap of
                // 300 and 299 owned, buying 2 gives 301 and opens the excess popup, while buying 1
                // gives 300 and goes on to BuyGoods.
                if (_gameUser.MaxPossessionGroup.Character < goodsAmount + havingCharacterCount)
                {
                    SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);

                    _showCharacterExcessPopupSubject.OnNext(Unit.Default);
                    return;
                }

                BuyGoods();
            }
            else if (goodsData.GoodsContents.Type == GoodsType.Equipment)
            {
                var havingEquipmentCount = HavingData.Instance.HavingEquipmentCount.Value;
                // The same cap check as for characters, made against the equipment limit and the
                // owned equipment count.
                if (_gameUser.MaxPossessionGroup.Equipment < goodsAmount + havingEquipmentCount)
                {
                    SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);

                    _showEquipmentExcessPopupSubject.OnNext(Unit.Default);
                    return;
                }

                BuyGoods();
            }
            else if (goodsData.GoodsContents.Type == GoodsType.Item)
            {
                // Item counts arrive asynchronously, so for items BuyGoods runs inside this
                // callback. A goods type outside these three branches reaches no BuyGoods call.
                HavingItemComponent.Instance.GetItemList()
                    .Subscribe(
                        list =>
                        {
                            // Filters by the item ID of the goods passed to the constructor and
                            // sums every matching stack.
                            var consumableList = list.Where(x => x.ID == _goods.GoodsContents.Item.ID);
                            var consumableItemAmount = consumableList.Sum(x => x.Count);
                            // For example, owning 999999990 and buying 10 sums to 1000000000,
                            // which is above the cap, so the excess popup opens.
                            if (ITEM_MAXIMUM_AMOUNT < goodsAmount + consumableItemAmount)
                            {
                                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);

                                _showItemExcessPopupSubject.OnNext(Unit.Default);
                                return;
                            }

                            BuyGoods();
                        },
                        ex =>
                        {
                            // When the owned-item fetch fails, only a log entry is written; no
                            // popup opens and nothing is bought.
                            Debug.LogError("所持アイテム数が取得できない" + ex);
                        });
            }
        }

        private void BuyGoods()
        {
            // Shows the short loading overlay while the buy request is in flight.
            LoadingShortTransition.StartLoading(true);

            GoodsComponent.GetInstance().BuyGoods(_showCaseID, _salesItemID)
                .Subscribe(
                    x =>
                    {
                        // Result types other than the four handled here fall through with no popup
                        // and no list reload.
                        switch (x.Type)
                        {
                            case ShopBuyResultType.Success:

                                _shopBuyResult = x;

                                // Summon tickets skip the success sound and popup. The caller is
                                // told to reload the list first, and then the ticket result page
                                // opens.
                                if (_shopBuyResult.IsSummonTicket())
                                {
                                    _updateShopList.OnNext(Unit.Default);
                                    OpenTicketGetResultTransition(_shopBuyResult.ToSelectedTicketResult());
                                    break;
                                }

                                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.SpecialSE6);
                                // Order on a plain success: notification, success popup, then list
                                // reload.
                                ShopNotification.Instance.NoticeBuySuccess();
	                            _showSuccessPopupSubject.OnNext(Unit.Default);

                                _updateShopList.OnNext(Unit.Default);
                                break;

                            // A limit rejection in the buy result opens the same excess popups
                            // that ErrorCheck uses, without reloading the list.
                            case ShopBuyResultType.CharacterOverLimitCount:

                                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
                                _showCharacterExcessPopupSubject.OnNext(Unit.Default);
                                break;

                            case ShopBuyResultType.EquipmentOverLimitCount:

                                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
                                _showEquipmentExcessPopupSubject.OnNext(Unit.Default);
                                break;

                            case ShopBuyResultType.ItemOverLimitCount:
                                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
                                _showItemExcessPopupSubject.OnNext(Unit.Default);
                                break;
                        }
                    },
                    ex =>
                    {
                        // Any request error is shown as out of stock, and the caller reloads the
                        // list.
                        SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
                        _showOutOfStockFailurePopupSubject.OnNext(Unit.Default);
                        _updateShopList.OnNext(Unit.Default);
                    });
        }

        private void SetVoice()
        {
            // Unity's integer Range excludes its upper bound, so the value is between 1 and 4.
            var random = UnityEngine.Random.Range(1, 5);
            // Loads the clip from the shop voice bundle and plays it once loaded; load errors go
            // to Debug.LogException.
            AssetBundleManager.OnLoadAsset<AudioClip>(ASSET_BUNDLE_NAME, string.Format(VOICE_RESOURCE_NAME, random))
                .Subscribe(audio => { SingletonMonoBehaviour<SoundPlayer>.Instance.PlayVoice(audio); },
                    Debug.LogException);
        }

        /// <summary>
        /// 購入成功ポップアップ表示
        /// </summary>
        public IObservable<Unit> ShowSuccessPopup
        {
            get { return _showSuccessPopupSubject; }
        }

        /// <summary>
        /// 通貨不足ポップアップ表示
        /// </summary>
        public IObservable<Unit> ShowNotEnoughCurrencyFailurePopup
        {
            get { return _showNotEnoughCurrencyFailurePopupSubject; }
        }

        /// <summary>
        /// ポイント不足ポップアップ表示
        /// </summary>
        public IObservable<Unit> ShowNotEnoughPointFailurePopup
        {
            get { return _showNotEnoughPointFailurePopupSubject; }
        }

        /// <summary>
        /// 在庫切れのポップアップ表示
        /// </summary>
        public IObservable<Unit> ShowOutOfStockFailurePopup
        {
            get { return _showOutOfStockFailurePopupSubject; }
        }

	    /// <summary>
	    /// キャラクター超過のポップアップ表示
	    /// </summary>
	    public IObservable<Unit> ShowCharacterExcessPopup
	    {
		    get { return _showCharacterExcessPopupSubject; }
	    }

	    /// <summary>
	    /// 武器超過のポップアップ表示
	    /// </summary>
	    public IObservable<Unit> ShowEquipmentExcessPopup
	    {
		    get { return _showEquipmentExcessPopupSubject; }
	    }

	    /// <summary>
	    /// 所有アイテム上限超えのポップアップ表示
	    /// </summary>
	    public IObservable<Unit> ShowItemExcessPopup
        {
            get { return _showItemExcessPopupSubject; }
        }

        /// <summary>
        /// 限定キャラポップアップ表示
        /// </summary>
        public IObservable<Unit> ShowReleaseCharacterEpisodePopup
        {
            get { return _showReleaseCharacterEpisodePopupSubject; }
        }

        /// <summary>
        /// Runs when the success popup is tapped and reads _shopBuyResult from the successful
        /// BuyGoods.
        /// </summary>
        public void OnClickSuccessPopup()
        {
            // Starts a refresh of owned counts without waiting for it to finish.
            HavingData.Instance.RefreshHavingData().Subscribe();

            // Only Character goods whose result has an event take the special paths. Everything
            // else falls through to closing the confirmation and playing a voice line.
            if (PurchaseType == GoodsType.Character && _shopBuyResult.HasEvent)
            {
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE2);

                if (_shopBuyResult.HasNewCharacterEvent)
                {
                    // Closes the popups stacked above the purchase confirmation, then closes one
                    // more immediately, before moving to the page that lists the newly acquired
                    // character.
                    var purchaseConfirmationTransition =
                        PopupController.Instance.GetTransition<PurchaseConfirmationTransition>();
                    PopupController.Instance.CloseImmediateUntilSelectedPage(purchaseConfirmationTransition);
                    
                    PopupController.Instance.CloseImmediately();
                        
                    var transition =
                        PopupController.Instance.GetTransition<SubPageFirstAvailableCharaTransition>();
                    // The page takes a list, so the single acquired character is wrapped in one.
                    transition.SetNewCharacters(new List<NewCharacterAcquired> { _shopBuyResult.NewCharacterAcquired });
                    TransitionController.Instance.Transition(transition);
                    return;
                }

                // A new character takes precedence: when both flags are set, only the
                // new-character page opens and the episode popup is skipped.
                if (_shopBuyResult.HasReleaseEpisodeEvent)
                {
                    _showReleaseCharacterEpisodePopupSubject.OnNext(Unit.Default);
                    return;
                }
            }

            // Plain success path: close the purchase confirmation popup and play a random voice
            // line.
            var transition2 = PopupController.Instance.GetTransition<PurchaseConfirmationTransition>();
            PopupController.Instance.CloseSelectStartAsCoroutine(transition2, true);

            SetVoice();
        }

        /// <summary>
        /// This handler and the next three share one pattern: start closing every popup, then route
        /// to a sale or enhancement page for characters or equipment.
        /// </summary>
        public void OnClickCharacterSell()
        {
            PopupController.Instance.CloseAllStartAsCoroutine();
            PageRouter.Instance.DoTransition<UnitSaleTransition>(false);
        }

        public void OnClickCharacterEnhancement()
        {
            PopupController.Instance.CloseAllStartAsCoroutine();
            PageRouter.Instance.DoTransition<CharacterEnhanceTransition>(false);
        }

        public void OnClickEquipmentSell()
        {
            PopupController.Instance.CloseAllStartAsCoroutine();
            PageRouter.Instance.DoTransition<EquipSaleTransition>(false);
        }

        public void OnClickEquipmentEnhancement()
        {
            PopupController.Instance.CloseAllStartAsCoroutine();
            PageRouter.Instance.DoTransition<EquipmentEnhanceTransition>(false);
        }

        public void OnClickEpisode()
        {
            // Opens episode reading for the purchased character's group. It reads
            // GoodsContents.Character, so it is meant for Character goods.
            var transition = PageRouter.Instance.GetTransition<PageTransitions.Episode.EpisodeReadingTransition>();
            transition.Bind(_goods.GoodsContents.Character.Group.GroupID);
            TransitionController.Instance.Transition(transition);
        }

        /// <summary>
        /// 商品のSlideListViewModelをセットする
        /// </summary>
        /// <param name="goodsContents"></param>
        private void SetShopThumbnailType(GoodsContents goodsContents)
        {
            // Only the view model that matches PurchaseType is created; the other two stay null.
            switch (PurchaseType)
            {
                case GoodsType.Character:
                    
                    CharacterViewModel = new CharacterListLargeViewModel(goodsContents);
                    
                    break;
                
                case GoodsType.Equipment:
                    
                    EquipmentViewModel = new EquipmentListLargeViewModel(goodsContents);
                    
                    break;
                
                case GoodsType.Item:
                    
                    ItemViewModel = new ItemPurchaseConfirmationViewModel(goodsContents);
                    
                    break;
            }
        }

        /// <summary>
        /// 通貨をセットする
        /// </summary>
        /// <param name="currency">商品の金額</param>
        private void SetCurrency(Currency currency)
        {
            // Takes the price from the goods' currency and the owned balance from
            // ConsumableCurrencyData, using the field that matches the currency type.
            switch (RequireCurrencyType)
            {
                case CurrencyType.Gold:
                    
                    RequireCurrencyCount = currency.Gold.Value;
                    
                    HaveCurrencyCount = ConsumableCurrencyData.Instance.Gold.Value.Value;
                    
                    break;
                
                case CurrencyType.MainCurrency:
                    
                    // For MainCurrency, the price comes from Sum and the balance from TotalAmount,
                    // rather than from Value.
                    RequireCurrencyCount = currency.MainCurrency.Sum;
                    
                    HaveCurrencyCount = ConsumableCurrencyData.Instance.MainCurrency.Value.TotalAmount;
                    
                    break;
                
                case CurrencyType.SubCurrency:
                    
                    RequireCurrencyCount = currency.SubCurrency.Value;
                    
                    HaveCurrencyCount = ConsumableCurrencyData.Instance.SubCurrency.Value.Value;
                    
                    break;
                
                case CurrencyType.ArenaPoint:
                    
                    RequireCurrencyCount = currency.ArenaPoint.Value;
                    
                    HaveCurrencyCount = ConsumableCurrencyData.Instance.ArenaPoint.Value.Value;
                    
                    break;
                
                case CurrencyType.GuildPoint:
                    
                    RequireCurrencyCount = currency.GuildPoint.Value;
                    
                    break;
                
                case CurrencyType.TradeItem:
                    break;
            }
        }

        /// <summary>
        /// Chooses the result page by the goods type inside the ticket result. Every page receives
        /// the same view model, and other types open nothing.
        /// </summary>
        private void OpenTicketGetResultTransition(SelectedTicketResult ticketResult)
        {
            var goodsType = ticketResult.GoodsType;
            SelectedTicketResultViewModel viewModel = new SelectedTicketResultViewModel(ticketResult);

            switch (goodsType)
            {
                case GoodsType.Character:
                    var characterTransition = PopupController.Instance.GetTransition<SubPageLotteryTicketGetCharacterTransition>();
                    characterTransition.BindData(viewModel);
                    TransitionController.Instance.Transition(characterTransition);
                    break;
                case GoodsType.Equipment:
                    var equipmentTransition = PopupController.Instance.GetTransition<SubPageLotteryTicketGetEquipmentTransition>();
                    equipmentTransition.BindData(viewModel);
                    TransitionController.Instance.Transition(equipmentTransition);
                    break;
                case GoodsType.Item:
                    var itemTransition = PopupController.Instance.GetTransition<SubPageLotteryTicketGetItemTransition>();
                    itemTransition.BindData(viewModel);
                    TransitionController.Instance.Transition(itemTransition);
                    break;
            }
        }
    }
}

/*
 * Holds the state of the character sale screen: the owned characters, equipment and parties, the
 * sell price table, the current sort/filter condition and the characters picked for sale. Reading
 * HavingCharacterList refreshes each character's equipment and in-party flag, and
 * BaseSelectCharacterList re-runs the filter on that list each time BaseSortFileter emits. Changes
 * to the selection flow through SelectCharacterListBySale into the gold and sub-currency totals,
 * which look up each picked character's row in the sell table. DoSell sends the sale, reloads
 * characters, equipment, currencies and parties, then re-emits the filter and clears the selection
 * so the views redraw.
 */
using System.Linq;
using System.Collections.Generic;
using UniRx;
using Program.Scripts.Domains.Character.Status;
using Program.Scripts.Domains.Character.CharacterSortFilter;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Party;
using Program.Scripts.Components.Equipment;
using Program.Scripts.Components.Party;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Components.Character;
using UI.Scripts.PageViewModels.UnitPage.SortFilter;
using UI.Scripts.PageTransitions;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using CharacterEquipment = Program.Scripts.Domains.Equipment.Equipment;

namespace Program.Scripts.Domains.Character.Sale {
    public class CharacterSaleStateStore {
        // キャラ売却完了ポップアップ
        const int SUCCESS_SELL_POPUP_ID = 66;

        #region Member
        /// <summary>
        /// Reassigned by RefleshAfterSell after a sale, so a caller still holding the list passed
        /// to the constructor will not see the reloaded data.
        /// </summary>
        private List<CharacterEquipment> _havingEquipments;
        private List<Party.Party> _havingParties;
        // 売却テーブル
        private readonly List<SellCharacterProfit> _sellTable;
        /// <summary>
        /// Also reassigned after a sale; read it through HavingCharacterList so the equipment and
        /// in-party flags are up to date.
        /// </summary>
        private List<Character> _havingCharacterList;
        // 売却キャラリスト
        public readonly BehaviorSubject<CharacterSortFilter.CharacterSortFilter> BaseSortFileter;
        /// <summary>
        /// Characters picked for sale; its count drives the totals, and the checks below read it.
        /// </summary>
        public readonly ReactiveCollection<Character> SelelectCharacterCollection;
        // レア演出の見せる分岐(星５以外は表示しない)
        const int LOCK_GRADE = 5;
        #endregion

        #region constructor
        public CharacterSaleStateStore(
            List<Character> havingCharacterList,
            List<CharacterEquipment> havingEquipments,
            List<Party.Party> havingParties,
            List<SellCharacterProfit> sellTable) {
            _havingEquipments = havingEquipments;
            _sellTable = sellTable;
            _havingParties = havingParties;
            SelelectCharacterCollection = new ReactiveCollection<Character>();
            _havingCharacterList = havingCharacterList;
            BaseSortFileter = new BehaviorSubject<CharacterSortFilter.CharacterSortFilter>(CharacterSortFilter.CharacterSortFilter.Default(CharacterSortEnums.PageType.CharacterSale));
        }
        #endregion

        #region property
        /// <summary>
        /// A getter with side effects: on each read it recomputes, for every owned character, the
        /// equipment it wears and whether it is in a party, writing both into the character objects
        /// before returning the same list.
        /// </summary>
        public List<Character> HavingCharacterList {
            get {
                _havingCharacterList.ForEach(chara => {
                    var equipment = _havingEquipments.Where(y => y.EquippedCharacterID == chara.UniqueID);
                    chara.Strength.SetEquipmentInfo(equipment);
                    // 編成済み
                    var isOrganized = _havingParties
                        .SelectMany(x => x.PartyMap.Values)
                        .Where(x => x != null)
                        .Any(x => x.Character.UniqueID.Equals(chara.UniqueID));
                    // Organized means the character fills a non-null slot in any owned party's
                    // PartyMap, matched by UniqueID.
                    chara.UserSettings.SetOrganzed(isOrganized);
                });
                return _havingCharacterList;
            }
        }

        public IObservable<IOrderedEnumerable<Character>> BaseSelectCharacterList {
            get {
                // Each condition is applied to a freshly refreshed HavingCharacterList, then
                // IsMaterialType becomes the primary key in the condition's direction; LINQ
                // ordering is stable, so the filter's own order is kept within each group.
                // Ascending puts non-material characters (false) before material ones (true).
                return BaseSortFileter.Select(condition => {
                    var result = condition.Apply(HavingCharacterList);
                    if (condition.SortOrder == UI.Scripts.UIEnum.SortOrder.Ascending) {
                        return result.OrderBy(x => x.IsMaterialType);
                    } else {
                        return result.OrderByDescending(x => x.IsMaterialType);
                    }
                });
            }
        }

        public IObservable<List<Character>> SelectCharacterListBySale {
            get {
                // ObserveCountChanged(true) emits the current count on subscribe, and
                // DistinctUntilChanged drops repeated counts; each emission is a new list copied
                // from the selection.
                return SelelectCharacterCollection
                    .ObserveCountChanged(true)
                    .DistinctUntilChanged()
                    .Select(x => SelelectCharacterCollection.ToList());
            }
        }

        public IObservable<int> TotalAcquisitionSubCurrency {
            get {
                return SelectCharacterListBySale.Select(selectList => {
                    // Each selected character is matched to the first sell-table row with the same
                    // level, grade and valuation; First throws when no row matches, which errors
                    // this stream.
                    var profitCharacters = selectList.Select(x => _sellTable.First(table =>
                        table.Level == x.Strength.Level &&
                        table.Grade == x.Spec.Grade &&
                        table.Valuation == x.Group.Valuation)
                    );
                    // Example: two selected characters whose rows hold 100 and 250 sub-currency
                    // give a total of 350.
                    var profits = profitCharacters.Select(x => x.TotalMap[SellCharacterProfitType.SUB_CURRENCY]);
                    return profits.Sum();
                });
            }
        }

        public IObservable<int> TotalAcquisitionGold {
            get {
                return SelectCharacterListBySale.Select(selectList => {
                    // Same row lookup as TotalAcquisitionSubCurrency, summing the GOLD totals
                    // instead.
                    var profitCharacters = selectList.Select(x => _sellTable.First(table =>
                        table.Level == x.Strength.Level &&
                        table.Grade == x.Spec.Grade &&
                        table.Valuation == x.Group.Valuation)
                    );
                    var profits = profitCharacters.Select(x => x.TotalMap[SellCharacterProfitType.GOLD]);
                    return profits.Sum();
                });
            }
        }
        #endregion

        #region private method
        /// <summary>
        /// Runs four reloads and completes through WhenAll once every one has finished; the Do
        /// callbacks swap in the new lists, so later reads of HavingCharacterList and the checks
        /// below see post-sale data.
        /// </summary>
        private IObservable<Unit> RefleshAfterSell() {
            var refreshCharacters = GetHavingCharacterComponent.Instance.GetHavingCharacterListNoCache()
                .Do(characters => {
                    _havingCharacterList.Clear();
                    _havingCharacterList = characters.ToList();
                })
                .AsUnitObservable();
            var refreshEquipments = HavingEquipmentComponent.Instance.GetEquipmentList()
                .Do(equipments => {
                    _havingEquipments.Clear();
                    // Equipment is kept in the order produced by the equipment-list sort filter.
                    _havingEquipments = equipments
                        .EnumurateWithSortFilter(UI.Scripts.PageViewModels.Equipment.EquipmentPageType.EquipmentList);
                })
                .AsUnitObservable();
            // The currency refresh updates no field here; it only joins the wait.
            var currency = ConsumableCurrencyData.Instance.RefleshCurrencies();
            var partyList = PartyComponent.Instance.GetList()
                .Do(listParties => {
                    _havingParties.Clear();
                    _havingParties = listParties;
                })
                .AsUnitObservable();
            return Observable.WhenAll(refreshCharacters, refreshEquipments, currency, partyList);
        }
        #endregion

        #region public method
        /// <summary>
        /// True when the picked non-material characters are at least as many as the owned ones, so
        /// the sale would leave none; material characters are ignored on both sides. Example:
        /// owning 3 non-material characters and picking those 3 plus 2 materials gives 3 &gt;= 3,
        /// so true.
        /// </summary>
        public bool IsSellAllCharacter() {
            var selectChara = SelelectCharacterCollection.Count(x => !x.IsMaterialType);
            var haveChara = HavingCharacterList.Count(x => !x.IsMaterialType);
            return selectChara >= haveChara;
        }
        /// <summary>
        /// Checks the equipment list directly rather than the flags written by HavingCharacterList.
        /// </summary>
        public bool IsSelectCharaHasEquipment() {
            return SelelectCharacterCollection.Any(chara => {
                return _havingEquipments.Any(equip => equip.EquippedCharacterID == chara.UniqueID);
            });
        }
        /// <summary>
        /// True if any picked character has grade 5 or above.
        /// </summary>
        public bool IsShowGradeLock()
        {
            return SelelectCharacterCollection.Any(x => x.Spec.Grade.Value >= CharacterSaleStateStore.LOCK_GRADE);
        }
        public bool IsShowLockChara() {
            return SelelectCharacterCollection.Any(x => x.UserSettings.IsLock.Value);
        }
        /// <summary>
        /// IsOrganzed is the flag written by the last read of HavingCharacterList.
        /// </summary>
        public bool IsOrganizedChara() {
            return SelelectCharacterCollection.Any(x => x.UserSettings.IsOrganzed);
        }
        #endregion

        #region API
        /// <summary>
        /// Order matters: loading starts, the sale is sent, popups close, all data reloads, and
        /// only then are the filter re-emitted and the selection cleared, so the list redraws from
        /// post-sale data. First() ends the chain after one result.
        /// </summary>
        public void DoSell()
        {
            LoadingShortTransition.StartLoading(true);

            // This query is lazy, so it reads the selection whenever Sale enumerates it; the
            // selection is cleared only in the final callback.
            var uniqueIDList = SelelectCharacterCollection.Select(x => x.UniqueID);
            SoundPlayer.Instance.PlayCommonSound(CommonSoundType.SpecialSE13);

            CharacterSaleComponent.Instance.Sale(uniqueIDList)
                .Do(_ => { PopupController.Instance.CloseAllImmediately(); })
                .SelectMany(result => RefleshAfterSell())
                .First()
                .Subscribe(result => {
                    // Re-emitting the current filter makes BaseSelectCharacterList re-run against
                    // the reloaded lists.
                    BaseSortFileter.OnNext(BaseSortFileter.Value);
                    SelelectCharacterCollection.Clear();
                    LoadingShortTransition.EndLoading(null);
                    // The sale-complete popup opens after loading ends, and any button on it
                    // closes it.
                    PopupController.Instance.ObservableCommonPopupSelectButton(SUCCESS_SELL_POPUP_ID).Subscribe(_ => {
                        PopupController.Instance.CloseStartAsCoroutine();
                    });
                });
        }
        #endregion
    }
}

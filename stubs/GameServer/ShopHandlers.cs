// Stand-in for the game's server: gacha, summon tickets, shop lines, payments and data transfer (HavingGachaHttp,
// SummonTicketHttp, SelectedTicketHttp, GoodsHttp, PaymentItemHttp, ShopBannerHttp, EtherHttp, the *PaymentHttp
// classes, TorvatraProductHttp, DataLinkHttp). Nothing here grants paid currency: every receipt is refused as unpaid.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using App.Models;

namespace GameServer
{
    public static class ShopHandlers
    {
        private const int DATA_LINK_SECONDS = 24 * 3600;
        // The code the client reads as a draw it can't pay for (ReceivedGachaResult).
        private const int NOT_ENOUGH_FOR_GACHA = 14002;

        public static void Add(Router router)
        {
            router.Get("/gacha", GachaList);
            router.Post("/gacha/draw/{}", c =>
            {
                var gacha = FindGacha(c, c.IntArg(0));
                var refusal = Pay(c, gacha);
                if (refusal != null) return UserHandlers.One(new GachaResult { isSuccess = false, error = refusal, gachaTimesType = TimesType(gacha) });
                return UserHandlers.One(Draw(c, gacha));
            });
            router.Post("/summon_tickets/{}", c =>
            {
                var ticket = c.User.Presents.FirstOrDefault(p => p.Id == c.IntArg(0) && p.Type == "summon");
                if (ticket == null) throw ApiError.NotFound("no summon ticket " + c.Arg(0));
                c.User.Presents.Remove(ticket);
                ticket.ReceivedAt = Store.Now;
                c.User.PresentLog.Add(ticket);
                return UserHandlers.One(Draw(c, FindGacha(c, ticket.MasterId)));
            });
            // A selectable ticket is a present that gives one unit (first grade), equipment or item of its rarity,
            // of the player's choice; an item of the selectable category (a shop's line) shows the same choices
            // of its own rarity.
            router.Get("/selectable_tickets/selection/{}", c =>
            {
                var item = c.Store.Master.Items.FirstOrDefault(m => m.Id == c.IntArg(0) && m.Category == (int) ListableItem.ItemCategory.SELECTABLE_ITEM);
                if (item == null) throw ApiError.NotFound("no selectable ticket item " + c.Arg(0));
                return UserHandlers.One(TicketDetail(c, 0, item.Rarity));
            });
            router.Get("/selectable_tickets/{}", c =>
            {
                var ticket = FindSelectableTicket(c);
                return UserHandlers.One(TicketDetail(c, ticket.Id, ticket.MasterId));
            });
            router.Post("/selectable_tickets/{}", c =>
            {
                var ticket = FindSelectableTicket(c);
                var choice = c.Require<SelectableItemParameter>();
                var result = new SelectionTicketResult { isSuccess = true };
                switch (choice.type)
                {
                    case SelectableItemParameter.Type.Unit:
                        var character = TicketChoices(c, ticket.MasterId).FirstOrDefault(m => m.Id == choice.id);
                        if (character == null) return UserHandlers.One(new SelectionTicketResult { error = Models.Error(404, "not a choice of ticket " + ticket.Id) });
                        if (c.User.Units.Count >= c.User.CharacterCapacity) return UserHandlers.One(new SelectionTicketResult { error = Models.Error(10001, "unit box full") });
                        // A unit not held before is introduced by the client.
                        if (c.User.Units.All(u => u.CharacterId != character.Id)) result.newCharacter = NewCharacter(character);
                        result.havingUnit = Models.ListableUnit(c.Store, c.User, (OwnedUnit) c.Store.Grant(c.User, "character", character.Id, 1));
                        break;
                    case SelectableItemParameter.Type.Equipment:
                        var equipment = c.Store.Master.Equipments.FirstOrDefault(m => m.Rarity == ticket.MasterId && m.Id == choice.id);
                        if (equipment == null) return UserHandlers.One(new SelectionTicketResult { error = Models.Error(404, "not a choice of ticket " + ticket.Id) });
                        if (c.User.Equipments.Count >= c.User.EquipmentCapacity) return UserHandlers.One(new SelectionTicketResult { error = Models.Error(10002, "equipment box full") });
                        result.havingEquipment = Models.Equipment(c.Store, (OwnedEquipment) c.Store.Grant(c.User, "equipment", equipment.Id, 1));
                        break;
                    default:
                        var item = TicketItems(c, ticket.MasterId).FirstOrDefault(m => m.Id == choice.id);
                        if (item == null) return UserHandlers.One(new SelectionTicketResult { error = Models.Error(404, "not a choice of ticket " + ticket.Id) });
                        c.Store.AddItem(c.User, item.Id, 1);
                        result.havingItem = Models.HavingItem(c.Store, item.Id, c.User.Items[item.Id]);
                        break;
                }
                c.User.Presents.Remove(ticket);
                ticket.ReceivedAt = Store.Now;
                c.User.PresentLog.Add(ticket);
                return UserHandlers.One(result);
            });

            router.Get("/shop/advertising", c => c.Store.Master.ShowCases.Select(s => (object) new Advertising
            {
                advertisingID = (uint) s.Id, image = "shop_banner_" + s.Id, showCaseID = (uint) s.Id, tabID = (uint) s.Id
            }));
            router.Get("/shop/show_cases/{}", c => UserHandlers.One(ShowCase(c, FindShowCase(c, c.IntArg(0)))));
            router.Get("/shop/show_cases/{}/sales_items", c => UserHandlers.One(ShowCase(c, FindShowCase(c, c.IntArg(0)))));
            router.Post("/shop/show_cases/{}/sales_items/{}/check", c =>
            {
                var line = FindLine(c);
                var refusal = CanBuy(c, line);
                return UserHandlers.One(new CheckSalesItemResult { canBuy = refusal == null, error = refusal });
            });
            router.Post("/shop/show_cases/{}/sales_items/{}/buy", Buy);
            router.Get("/shop/ether/items", c => c.Store.Master.Ethers.Select(e => (object) new Ether
            {
                etherID = (uint) e.Id, item = Models.HavingItem(c.Store, e.Item, Having(c, e.Item)),
                mana = (CharacterGroupMaster.Element) e.Mana, rank = (uint) e.Rank
            }));
            router.Get("/shop/ether/transfer_rates", c => c.Store.Master.EtherRates.Select(r => (object) new TransferRate
            {
                transferRateID = (uint) r.Id, fromRank = (uint) r.From, toRank = (uint) r.To,
                baseConsumeEtherCount = (uint) r.Ether, baseConsumeGoldCount = (uint) r.Gold, baseRewardCount = 1
            }));
            router.Post("/shop/ether/transfer", TransferEther);

            // Store receipts: the billing stand-in answers unpaid, and so does the server.
            router.Post("/payments/app_store/receive", c => Unpaid(c.Require<ReceiveAppStorePaymentParameter>() != null));
            router.Post("/payments/google_play/receive", c => Unpaid(c.Require<ReceiveGooglePlayPaymentParameter>() != null));
            router.Post("/payments/android/receive", c => Unpaid(c.Require<ReceiveTorvatraGamesPaymentParameter>() != null));
            router.Post("/payments/pc/receive", c => Unpaid(c.Require<ReceiveTorvatraGamesPaymentParameter>() != null));
            router.Post("/payments/fake/receive/{}", c => Unpaid(true));
            // The payment provider's settlement callback: no payment is ever settled here.
            router.Add("POST", "/payments/android/settle", c => Unpaid(true), false);
            router.Post("/payments/google_play/confirm", c =>
            {
                // Confirming only names the line the store purchase is for; it pays nothing.
                var parameter = c.Require<ConfirmGooglePlayPaymentParameter>();
                var line = c.Store.Master.ShowCases.SelectMany(s => s.Items).FirstOrDefault(i => i.Id == parameter.salesItemID);
                if (line == null) throw ApiError.NotFound("no sales item " + parameter.salesItemID);
                return UserHandlers.One(new ConfirmGooglePlayPaymentResult { isSuccess = true, trackerID = c.User.Id + "-" + line.Id + "-" + c.Store.NextId() });
            });
            // Restoring re-grants what was paid but not yet given; nothing is ever paid here.
            router.Post("/payments/{}/restore", c =>
            {
                if (c.Arg(0) != "pc" && c.Arg(0) != "android") throw ApiError.NotFound("no payment store " + c.Arg(0));
                return null;
            });

            router.Get("/data_links/credentials/get", c =>
            {
                if (c.User.DataLinkToken == null || c.User.DataLinkCreatedAt + DATA_LINK_SECONDS < Store.Now) return null;
                return UserHandlers.One(Credential(c.User));
            });
            router.Post("/data_links/credentials/create", c =>
            {
                var bytes = new byte[6];
                RandomNumberGenerator.Fill(bytes);
                c.User.DataLinkToken = BitConverter.ToString(bytes).Replace("-", string.Empty);
                c.User.DataLinkCreatedAt = Store.Now;
                return UserHandlers.One(Credential(c.User));
            });
            // A new device asks whose account a code names before it has signed up.
            router.Add("GET", "/data_links/confirm", c => UserHandlers.One(Models.GameUser(c.Store, LinkSource(c))), false);
            router.Post("/data_links/link", c =>
            {
                UserState source;
                try
                {
                    source = LinkSource(c);
                }
                catch (ApiError error)
                {
                    return UserHandlers.One(new DataLinkResult { isSuccess = false, error = Models.Error((uint) error.Status, error.Message) });
                }
                c.Store.Transfer(source, c.User);
                return UserHandlers.One(new DataLinkResult { isSuccess = true });
            });
        }

        private static IEnumerable<object> Unpaid(bool parsed)
        {
            return UserHandlers.One(new ReceivePaymentResult { isSuccess = false, code = "UNPAID", message = "the purchase was not paid" });
        }

        private static PresentEntry FindSelectableTicket(ApiContext c)
        {
            var ticket = c.User.Presents.FirstOrDefault(p => p.Id == c.IntArg(0) && p.Type == "selectable");
            if (ticket == null) throw ApiError.NotFound("no selectable ticket " + c.Arg(0));
            return ticket;
        }

        // What a ticket of the rarity offers (presentId 0 for one not in the present box).
        private static SelectionTicketDetail TicketDetail(ApiContext c, int presentId, int rarity)
        {
            var detail = new SelectionTicketDetail { presentID = (uint) presentId, contents = new SelectionTicketContents() };
            detail.contents.units.AddRange(TicketChoices(c, rarity).Select(m => new SelectableUnit
            {
                master = new ListableCharacter { id = m.Id, grade = (uint) m.Grade, @group = Models.Group(m) }, level = 1, count = 1
            }));
            detail.contents.equipments.AddRange(c.Store.Master.Equipments.Where(m => m.Rarity == rarity).Select(m => new SelectableEquipment
            {
                master = Models.EquipmentMaster(m), level = 1, count = 1
            }));
            detail.contents.items.AddRange(TicketItems(c, rarity).Select(m => new SelectableItem { master = Models.Item(m), count = 1 }));
            return detail;
        }

        // The items of a rarity, other than tickets of the kind.
        private static IEnumerable<ItemMaster> TicketItems(ApiContext c, int rarity)
        {
            return c.Store.Master.Items.Where(m => m.Rarity == rarity && m.Category != (int) ListableItem.ItemCategory.SELECTABLE_ITEM);
        }

        /// <summary>
        /// The first-grade units of a ticket's rarity (a present ticket's master id).
        /// </summary>
        private static IEnumerable<CharacterMaster> TicketChoices(ApiContext c, int rarity)
        {
            return c.Store.Master.Characters.Where(m => m.Rarity == rarity && m.Grade == 1);
        }

        private static NewCharacter NewCharacter(CharacterMaster master)
        {
            var newCharacter = new NewCharacter
            {
                id = master.Id, groupID = (uint) master.GroupId, grade = (uint) master.Grade, name = master.Name,
                unitType = master.UnitType.ToString(), crownName = master.Name, affiliation = string.Empty, worldID = 1,
                resourceID = master.ResourceId
            };
            // The new unit's introduction, which the client's first-acquisition popup plays.
            newCharacter.messages.AddRange(master.Introduction ?? new List<string>());
            return newCharacter;
        }

        private static GachaMaster FindGacha(ApiContext c, int id)
        {
            var gacha = c.Store.Master.Gachas.FirstOrDefault(g => g.Id == id);
            if (gacha == null) throw ApiError.NotFound("no gacha " + id);
            return gacha;
        }

        private static GachaResult.GachaTimesType TimesType(GachaMaster gacha)
        {
            return gacha.Times > 1 ? GachaResult.GachaTimesType.GachaTimesTypeMulti : GachaResult.GachaTimesType.GachaTimesTypeSingle;
        }

        private static IEnumerable<object> GachaList(ApiContext c)
        {
            foreach (var group in c.Store.Master.Gachas.GroupBy(g => g.CategoryId))
            {
                var first = group.First();
                var category = new GachaCategory
                {
                    id = (uint) group.Key, imageResouceID = first.Banner, bannerID = first.Banner, emissionRateID = first.EmissionRate, startDate = 0,
                    gachaKind = GachaCategory.GachaKind.NormalGacha
                };
                foreach (var gacha in group)
                {
                    var entry = new App.Models.Gacha
                    {
                        id = (uint) gacha.Id, executionCount = (uint) gacha.Times, maxBuyTimes = -1,
                        consumedTimes = (uint) (c.User.GachaDraws.ContainsKey(gacha.Id) ? c.User.GachaDraws[gacha.Id] : 0)
                    };
                    entry.costs.Add(new GachaCost { kind = (GachaCost.CostKind) gacha.Cost.Kind, amount = (uint) gacha.Cost.Amount });
                    category.gachasList.Add(entry);
                }
                var totalWeight = first.Lot.Sum(l => l.Weight);
                foreach (var lot in first.Lot)
                {
                    if (lot.Character != 0)
                    {
                        var master = c.Store.Master.Character(lot.Character);
                        category.charactersList.Add(new PickupUnit
                        {
                            id = (uint) master.Id, character = new ListableCharacter { id = master.Id, grade = (uint) master.Grade, @group = Models.Group(master) },
                            status = new ListableCharacterStatus { hp = (uint) master.Hp, attack = (uint) master.Attack, defence = (uint) master.Defence, agility = (uint) master.Agility },
                            isPickup = lot.Weight * 10 < totalWeight
                        });
                    }
                    if (lot.Equipment != 0)
                    {
                        category.equipmentsList.Add(new PickupEquipmentGroup
                        {
                            id = (uint) lot.Equipment, equipmentGroup = Models.EquipmentMaster(c.Store.Master.Equipment(lot.Equipment)).@group,
                            isPickup = lot.Weight * 10 < totalWeight
                        });
                    }
                    if (lot.Item != 0) category.itemsList.Add(Models.Item(c.Store.Master.Item(lot.Item)));
                }
                yield return category;
            }
        }

        /// <summary>
        /// Takes the gacha's cost, or gives the refusal when there is too little to pay with.
        /// </summary>
        private static Error Pay(ApiContext c, GachaMaster gacha)
        {
            var amount = gacha.Cost.Amount;
            switch ((GachaCost.CostKind) gacha.Cost.Kind)
            {
                case GachaCost.CostKind.Gem:
                    if (c.User.FreeGem < amount) return Models.Error(NOT_ENOUGH_FOR_GACHA, "not enough gems");
                    c.Store.SpendGem(c.User, amount);
                    return null;
                case GachaCost.CostKind.Coin:
                    if (c.User.Gold < amount) return Models.Error(NOT_ENOUGH_FOR_GACHA, "not enough gold");
                    c.Store.SpendGold(c.User, amount);
                    return null;
                case GachaCost.CostKind.Item:
                    int having;
                    c.User.Items.TryGetValue(gacha.Cost.ItemId, out having);
                    if (having < amount) return Models.Error(NOT_ENOUGH_FOR_GACHA, "not enough tickets");
                    c.Store.UseItem(c.User, gacha.Cost.ItemId, amount);
                    return null;
                default:
                    return Models.Error(412, "can't pay with " + gacha.Cost.Kind);
            }
        }

        /// <summary>
        /// Each draw picks from the lot by weight with the store's seeded random.
        /// </summary>
        private static GachaResult Draw(ApiContext c, GachaMaster gacha)
        {
            var result = new GachaResult
            {
                isSuccess = true, gachaTimesType = TimesType(gacha),
                gachaKind = gacha.Kind == 2 ? GachaResult.GachaKind.Event : GachaResult.GachaKind.Normal
            };
            var total = gacha.Lot.Sum(l => l.Weight);
            for (var i = 0; i < Math.Max(1, gacha.Times); i++)
            {
                var roll = c.Store.Random.Next(total);
                var lot = gacha.Lot.First(l => (roll -= l.Weight) < 0);
                var content = new GachaReceivedContent();
                if (lot.Character != 0)
                {
                    content.isNewlyAcquired = c.User.Units.All(u => u.CharacterId != lot.Character);
                    var unit = c.Store.AddUnit(c.User, lot.Character);
                    content.havingUnit = Models.ListableUnit(c.Store, c.User, unit);
                    if (content.isNewlyAcquired)
                    {
                        content.newCharacter = NewCharacter(c.Store.Master.Character(lot.Character));
                    }
                }
                else if (lot.Equipment != 0)
                {
                    content.isNewlyAcquired = c.User.Equipments.All(e => e.MasterId != lot.Equipment);
                    content.havingEquipment = Models.Equipment(c.Store, c.Store.AddEquipment(c.User, lot.Equipment));
                }
                else
                {
                    content.isNewlyAcquired = !c.User.Items.ContainsKey(lot.Item);
                    c.Store.AddItem(c.User, lot.Item, 1);
                    content.havingItem = Models.HavingItem(c.Store, lot.Item, c.User.Items[lot.Item]);
                }
                result.receivedContents.Add(content);
            }
            int draws;
            c.User.GachaDraws.TryGetValue(gacha.Id, out draws);
            c.User.GachaDraws[gacha.Id] = draws + 1;
            c.User.Count("gacha");
            return result;
        }

        private static int Having(ApiContext c, int itemId)
        {
            int count;
            c.User.Items.TryGetValue(itemId, out count);
            return count;
        }

        /// <summary>
        /// Exchanges ethers of one mana into the ether asked for, each source by its rate: a smaller
        /// source's count is the larger ethers made from it (each taking the rate's ethers), a larger
        /// source's count is the ethers broken down (each giving the rate's ethers); each exchange costs
        /// the rate's gold. Nothing changes when anything is short.
        /// </summary>
        private static IEnumerable<object> TransferEther(ApiContext c)
        {
            var parameter = c.Require<TransferEtherParameter>();
            var to = FindEther(c, (int) parameter.toEtherID);
            var taken = new Dictionary<int, int>();
            var made = 0;
            var gold = 0;
            foreach (var from in parameter.fromEthers)
            {
                var source = FindEther(c, (int) from.fromEtherID);
                if (source.Mana != to.Mana || source.Rank == to.Rank) throw ApiError.PreconditionFailed("ether " + source.Id + " can't become ether " + to.Id);
                var small = Math.Min(source.Rank, to.Rank);
                var large = Math.Max(source.Rank, to.Rank);
                var rate = c.Store.Master.EtherRates.FirstOrDefault(r => r.From == small && r.To == large);
                if (rate == null) throw ApiError.PreconditionFailed("no rate from size " + small + " to " + large);
                var count = (int) from.count;
                int before;
                taken.TryGetValue(source.Item, out before);
                taken[source.Item] = before + (source.Rank < to.Rank ? count * rate.Ether : count);
                made += source.Rank < to.Rank ? count : count * rate.Ether;
                gold += count * rate.Gold;
            }
            if (made == 0) throw ApiError.PreconditionFailed("no ether to exchange");
            if (c.User.Gold < gold) throw ApiError.PreconditionFailed("not enough gold");
            if (taken.Any(t => Having(c, t.Key) < t.Value)) throw ApiError.PreconditionFailed("not enough ether");
            foreach (var t in taken) c.Store.UseItem(c.User, t.Key, t.Value);
            c.Store.SpendGold(c.User, gold);
            c.Store.AddItem(c.User, to.Item, made);
            return null;
        }

        private static EtherMaster FindEther(ApiContext c, int id)
        {
            var ether = c.Store.Master.Ethers.FirstOrDefault(e => e.Id == id);
            if (ether == null) throw ApiError.NotFound("no ether " + id);
            return ether;
        }

        private static ShowCaseMaster FindShowCase(ApiContext c, int id)
        {
            var showCase = c.Store.Master.ShowCases.FirstOrDefault(s => s.Id == id);
            if (showCase == null) throw ApiError.NotFound("no show case " + id);
            return showCase;
        }

        private static SalesItemMaster FindLine(ApiContext c)
        {
            var line = FindShowCase(c, c.IntArg(0)).Items.FirstOrDefault(i => i.Id == c.IntArg(1));
            if (line == null) throw ApiError.NotFound("no sales item " + c.Arg(1));
            return line;
        }

        private static App.Models.ShowCase ShowCase(ApiContext c, ShowCaseMaster showCase)
        {
            var result = new App.Models.ShowCase { showCaseID = (uint) showCase.Id };
            result.salesItems.AddRange(showCase.Items.Select(i => SalesItem(c, i)));
            return result;
        }

        private static App.Models.SalesItem SalesItem(ApiContext c, SalesItemMaster line)
        {
            var item = new App.Models.SalesItem
            {
                salesItemID = (uint) line.Id,
                type = (App.Models.SalesItem.ItemType) line.Type,
                count = (uint) line.Count,
                transferType = App.Models.SalesItem.TransferType.DIRECT,
                paymentItemID = line.PaymentItemId
            };
            switch (line.Type)
            {
                case 1:
                    var character = c.Store.Master.Character(line.CharacterId);
                    item.character = Models.Character(c.Store.Master, character, character.Grade);
                    item.name = character.Name;
                    break;
                case 2:
                    var equipment = c.Store.Master.Equipment(line.EquipmentId);
                    item.equipment = Models.EquipmentMaster(equipment);
                    item.name = equipment.Name;
                    break;
                case 3:
                    var master = c.Store.Master.Item(line.ItemId);
                    item.item = Models.Item(master);
                    item.name = master.Name;
                    break;
                default:
                    // The store the client buys through (PaidMainCurrencyMasterFactory names: torvatra_games, google_play, app_store).
                    item.currency = new CurrencyMaster { platform = "google_play", name = "gem", description = line.Count + " gems" };
                    item.name = line.Count + " gems";
                    break;
            }
            item.description = item.name;
            item.pricing.Add(new Pricing { type = (Pricing.PaidType) line.Paid, amount = (uint) line.Price, resourceID = PriceResource(c, line) });
            if (line.Limit > 0)
            {
                int bought;
                c.User.SalesBought.TryGetValue(line.Id, out bought);
                item.salesLimit = new SalesLimit { type = SalesLimit.ResetType.MONTHLY, buyCount = (uint) bought, limit = (uint) line.Limit };
            }
            return item;
        }

        /// <summary>
        /// The refusal of a line, or null when the user can buy it now.
        /// </summary>
        private static Error CanBuy(ApiContext c, SalesItemMaster line)
        {
            int bought;
            c.User.SalesBought.TryGetValue(line.Id, out bought);
            if (line.Limit > 0 && bought >= line.Limit) return Models.Error(412, "sold out");
            // Real-money lines are paid through the store (the check before it asks only for the limit).
            if (line.Paid == (int) Pricing.PaidType.REAL_MONEY) return null;
            // Paid currency is never granted here, so a paid-only price can't be met.
            if (line.Paid == (int) Pricing.PaidType.CURRENCY_PAID_ONLY) return Models.Error(412, "not enough paid gems");
            if (Having(c, line) < line.Price) return Models.Error(412, "not enough " + PriceResource(c, line));
            // The over-limit codes the client tells apart (ShopBuyResult).
            if (line.Type == 1 && c.User.Units.Count + line.Count > c.User.CharacterCapacity) return Models.Error(10001, "unit box full");
            if (line.Type == 2 && c.User.Equipments.Count + line.Count > c.User.EquipmentCapacity) return Models.Error(10002, "equipment box full");
            return null;
        }

        /// <summary>
        /// What a line's price is counted in: its Pricing.PaidType, and for PVP points the item that counts them.
        /// </summary>
        private static string PriceResource(ApiContext c, SalesItemMaster line)
        {
            switch ((Pricing.PaidType) line.Paid)
            {
                case Pricing.PaidType.SUB_CURRENCY: return "sub_currency";
                case Pricing.PaidType.GOLD: return "gold";
                case Pricing.PaidType.PVP_POINT: return QuestHandlers.ArenaCoin(c.Store).ResourceId;
                case Pricing.PaidType.ITEM: return PaidItem(c, line).ResourceId;
                default: return "gem";
            }
        }

        // The item a line priced in items is paid with (an event's currency), by its key.
        private static ItemMaster PaidItem(ApiContext c, SalesItemMaster line)
        {
            var item = c.Store.Master.Items.FirstOrDefault(i => i.Key == line.Currency);
            if (item == null) throw new InvalidOperationException("sales item " + line.Id + " is paid in no item");
            return item;
        }

        private static int Having(ApiContext c, SalesItemMaster line)
        {
            switch ((Pricing.PaidType) line.Paid)
            {
                case Pricing.PaidType.CURRENCY: return c.User.FreeGem;
                case Pricing.PaidType.SUB_CURRENCY: return c.User.SubCurrency;
                case Pricing.PaidType.GOLD: return c.User.Gold;
                case Pricing.PaidType.PVP_POINT:
                    int coins;
                    c.User.Items.TryGetValue(QuestHandlers.ArenaCoin(c.Store).Id, out coins);
                    return coins;
                case Pricing.PaidType.ITEM:
                    int held;
                    c.User.Items.TryGetValue(PaidItem(c, line).Id, out held);
                    return held;
                default:
                    throw new InvalidOperationException("sales item " + line.Id + " has no in-game price");
            }
        }

        private static void Spend(ApiContext c, SalesItemMaster line)
        {
            switch ((Pricing.PaidType) line.Paid)
            {
                case Pricing.PaidType.CURRENCY:
                    c.Store.SpendGem(c.User, line.Price);
                    break;
                case Pricing.PaidType.SUB_CURRENCY:
                    if (c.User.SubCurrency < line.Price) throw ApiError.PreconditionFailed("not enough sub currency");
                    c.User.SubCurrency -= line.Price;
                    break;
                case Pricing.PaidType.GOLD:
                    c.Store.SpendGold(c.User, line.Price);
                    break;
                case Pricing.PaidType.PVP_POINT:
                    c.Store.UseItem(c.User, QuestHandlers.ArenaCoin(c.Store).Id, line.Price);
                    break;
                case Pricing.PaidType.ITEM:
                    c.Store.UseItem(c.User, PaidItem(c, line).Id, line.Price);
                    break;
                default:
                    throw new InvalidOperationException("sales item " + line.Id + " has no in-game price");
            }
        }

        private static IEnumerable<object> Buy(ApiContext c)
        {
            var line = FindLine(c);
            // Real-money lines go through the store and its receipts, never through /buy.
            var refusal = line.Paid == (int) Pricing.PaidType.REAL_MONEY ? Models.Error(402, "bought through the store only") : CanBuy(c, line);
            if (refusal != null) return UserHandlers.One(new App.Models.ShopBuyResult { isSuccess = false, error = refusal, salesItem = SalesItem(c, line) });
            Spend(c, line);
            int bought;
            c.User.SalesBought.TryGetValue(line.Id, out bought);
            c.User.SalesBought[line.Id] = bought + 1;
            var content = new BoughtContent();
            switch (line.Type)
            {
                case 1:
                    content.isNewlyAcquired = c.User.Units.All(u => u.CharacterId != line.CharacterId);
                    content.havingUnit = Models.ListableUnit(c.Store, c.User, (OwnedUnit) c.Store.Grant(c.User, "character", line.CharacterId, line.Count));
                    break;
                case 2:
                    content.isNewlyAcquired = c.User.Equipments.All(e => e.MasterId != line.EquipmentId);
                    content.havingEquipment = Models.Equipment(c.Store, (OwnedEquipment) c.Store.Grant(c.User, "equipment", line.EquipmentId, line.Count));
                    break;
                default:
                    content.isNewlyAcquired = !c.User.Items.ContainsKey(line.ItemId);
                    c.Store.AddItem(c.User, line.ItemId, line.Count);
                    content.havingItem = Models.HavingItem(c.Store, line.ItemId, c.User.Items[line.ItemId]);
                    break;
            }
            return UserHandlers.One(new App.Models.ShopBuyResult { isSuccess = true, salesItem = SalesItem(c, line), content = content });
        }

        private static CreateDataLinkCredentialResult Credential(UserState user)
        {
            return new CreateDataLinkCredentialResult
            {
                dataLinkCredential = new DataLinkCredential
                {
                    id = user.Id, token = user.DataLinkToken, createdTime = (uint) user.DataLinkCreatedAt,
                    expireAt = (uint) (user.DataLinkCreatedAt + DATA_LINK_SECONDS)
                }
            };
        }

        /// <summary>
        /// The account a link credential names; a wrong or expired one is refused with 412, which
        /// the client lets through to show its own message.
        /// </summary>
        private static UserState LinkSource(ApiContext c)
        {
            var parameter = c.Require<DataLinkRequestParameter>();
            var source = c.Store.FindUser(parameter.id);
            if (source == null || source == c.User || source.DataLinkToken == null || source.DataLinkToken != parameter.token
                || source.DataLinkCreatedAt + DATA_LINK_SECONDS < Store.Now)
            {
                throw ApiError.PreconditionFailed("no such link credential");
            }
            return source;
        }
    }
}

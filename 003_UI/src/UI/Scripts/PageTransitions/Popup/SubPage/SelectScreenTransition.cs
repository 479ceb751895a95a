/*
 * Shows the selection screen for selected tickets, opened either to receive a present or for a
 * given item. A Bind overload must run first: it picks the mode and stores the ID the ticket fetch
 * needs. LoadAsync fetches the tickets for that mode. It then gathers the resource IDs of the
 * characters, equipment and items among them and preloads their images and common icons.
 * BindLoadedModels hands the tickets, the mode and the optional ticket-used observer to a new view
 * model bound to the view.
 */
using System.Collections;
using System.Linq;
using Program.Scripts.Components.SelectedTicket;
using Program.Scripts.Domains.SelectedTicket;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.PageViewModels.SelectedTicket;
using UI.Scripts.SubPage;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    public class SelectScreenTransition : CommonSubPageTransition
    {
        //読み込んでくるデータ
        private SelectedTickets _selectedTickets;

        //引数で渡される値
        private int _presentID;
        /// <summary>
        /// Used only in the non-receive mode set by Bind(int itemID). _presentID is used only in
        /// the receive mode.
        /// </summary>
        private int _itemID;
        //ガチャ結果画面で選択したチケットを使用かを判断
        private IObserver<bool> _ticketUsed;
        //画面出し分けように受け取るかどうかを判断
        private bool _isReceive;
        /// <summary>
        /// The ticket fetch must finish before the ID queries run, because they read
        /// _selectedTickets.
        /// </summary>
        public override IEnumerator LoadAsync()
        {
            // Everything below reads _selectedTickets, so it relies on this fetch having set it.
            yield return GetSelectedTicketsData();

            // Distinct drops repeated IDs, so tickets for characters with resource IDs 5, 5 and 7
            // request only 5 and 7. Each query is lazy and is enumerated again by every loader it
            // is passed to.
            var characterResourceIDs = _selectedTickets.Get<Program.Scripts.Domains.Character.Character>()
                .Select(character => character.ResourceID.Value)
                .Distinct();
            var equipmentResourceIDs = _selectedTickets.Get<Program.Scripts.Domains.Equipment.Equipment>()
                .Select(equipment => equipment.EquipmentResourceId)
                .Distinct();
            var itemResourceIDs = _selectedTickets.Get<Program.Scripts.Domains.Item.Item>()
                .Select(item => item.ResourceID)
                .Distinct();
            // All loads run in parallel. With throwOnError false, a failed load ends the wait
            // without throwing out of this coroutine.
            yield return AsyncWork.WaitingWorksWithLoadingLayer(Observable.WhenAll(
                        CommonGradeImageLoader.LoadGradeIcons(),
                        CommonCharacterThumbnailLoader.Load(characterResourceIDs),
                        CharacterImageLoader.Load(characterResourceIDs),
                        CommonIconLoader.LoadUnitTypeIconImages(),
                        CommonIconLoader.LoadManaIconImages(),
                        CommonEquipmentThumbnailLoader.Load(equipmentResourceIDs),
                        PageInnerEquipmentImageLoader.Load(equipmentResourceIDs),
                        CommonIconLoader.LoadEquipmentTypeIconImages(),
                        CommonItemThumnailLoader.Load(itemResourceIDs)
                        )
                    .ToYieldInstruction(throwOnError: false));
        }
        /// <summary>
        /// Chooses the request by mode. Receive mode fetches by present ID, otherwise by item ID.
        /// On failure the error callback logs the message and then rethrows the exception.
        /// </summary>
        private IEnumerator GetSelectedTicketsData()
        {
            if (!_isReceive)
            {
                yield return SelectedTicketComponent.Instance.GetSelectedTicketsByItemID(_itemID)
                    .StartAsCoroutine(selectTickets => _selectedTickets = selectTickets,
                        ex =>
                        {
                            Debug.LogError("Failed to Load SelectedTickets List:" + ex.Message);
                            throw ex;
                        });
            }
            else
            {
                yield return SelectedTicketComponent.Instance.GetSelectedTickets(_presentID)
                    .StartAsCoroutine(selectTickets => _selectedTickets = selectTickets,
                        ex =>
                        {
                            Debug.LogError("Failed to Load SelectedTickets List:" + ex.Message);
                            throw ex;
                        });
            }
        }
        /// <summary>
        /// Requires LoadAsync to have finished, so that _selectedTickets is filled.
        /// </summary>
        public override void BindLoadedModels()
        {
            var view = _pageInstance.GetComponent<SelectScreenView>();
            var viewModel = new SelectedScreenViewModel(view ,_selectedTickets, _isReceive, _ticketUsed);
            view.Bind(viewModel);
        }
        /// <summary>
        /// Selects receive mode. Call this before LoadAsync, because the last Bind overload called
        /// decides which fetch runs.
        /// </summary>
        public void Bind(int presentID ,IObserver<bool> ticketUsed)
        {
            _presentID = presentID;
            _ticketUsed = ticketUsed;
             _isReceive = true;
        }
        /// <summary>
        /// Selects item mode. It leaves any _ticketUsed from an earlier Bind(presentID, ticketUsed)
        /// call in place.
        /// </summary>
        public void Bind(int itemID)
        {
            _itemID = itemID;
            _isReceive = false;
        }
    }
}

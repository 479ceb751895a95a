/*
 * Handles selectable tickets inside presents through an ISelectedTicketRepository. The private
 * constructor makes the lazily created Instance, backed by SelectedTicketRepository.GetInstance(),
 * the only way to obtain the component. Every method forwards to the repository unchanged.
 */
using System;
using UnityEngine;
using Program.Scripts.Domains.SelectedTicket;

using UniRx;

using UI.Scripts.UIEnum;

namespace Program.Scripts.Components.SelectedTicket
{
    public class SelectedTicketComponent
    {
        private static SelectedTicketComponent _instance;
        private readonly ISelectedTicketRepository _repository;

        /// <summary>
        /// Private, so the repository cannot be replaced from outside.
        /// </summary>
        private SelectedTicketComponent(ISelectedTicketRepository repository)
        {
            _repository = repository;
        }

        public static SelectedTicketComponent Instance
        {
            get
            {
                if (_instance != null)
                {
                    return _instance;
                }
                
                _instance = new SelectedTicketComponent(SelectedTicketRepository.GetInstance());
                return _instance;
            }
        }

        /// <summary>
        /// プレゼント内の選択チケットを返却する
        /// </summary>
        public IObservable<SelectedTickets> GetSelectedTickets(int presentID) 
        {
            // Looks tickets up by present ID, while the next method looks them up by item ID.
            return _repository.GetSelectedTickets(presentID);
        }

        /// <summary>
        /// プレゼント内の選択チケットを返却する
        /// </summary>
        public IObservable<SelectedTickets> GetSelectedTicketsByItemID(int itemID) 
        {
            return _repository.GetSelectedTicketsByItemID(itemID);
        }
        
        /// <summary>
        /// 選択したガチャチケットを確定する！
        /// </summary>
        public IObservable<SelectedTicketResult> DetermineSelectedTicket(int presentID, int contentID, UI.Scripts.UIEnum.GoodsType type) 
        {
            // Confirms the choice of one content ID from the given present, together with its
            // goods type, and returns the repository's result.
            return _repository.DetermineSelectedTicket(presentID, contentID, type);
        }
    }
}

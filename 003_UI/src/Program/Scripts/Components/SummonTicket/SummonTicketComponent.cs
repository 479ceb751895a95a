/*
 * Opens summon tickets held in presents through an ISummonTicketRepository. The component is a
 * lazily created singleton whose private constructor leaves Instance as its only source.
 */
using System;
using UnityEngine;
using Program.Scripts.Domains.SummonTicket;
using Program.Scripts.Domains.SelectedTicket;
using UniRx;

namespace Program.Scripts.Components.SummonTicket
{
    public class SummonTicketComponent
    {
        private static SummonTicketComponent _instance;
        private readonly ISummonTicketRepository _repository;

        private SummonTicketComponent(ISummonTicketRepository repository)
        {
            _repository = repository;
        }

        public static SummonTicketComponent Instance
        {
            get
            {
                if (_instance != null)
                {
                    return _instance;
                }
                
                _instance = new SummonTicketComponent(SummonTicketRepository.GetInstance());
                return _instance;
            }
        }

        /// <summary>
        /// 召喚チケットを開封する。
        /// </summary>
        public IObservable<SelectedTicketResult> Open(int presentID)
        {
            // Takes a present ID and returns the same SelectedTicketResult type used when a
            // selectable ticket is confirmed.
            return _repository.Open(presentID);
        }
    }
}

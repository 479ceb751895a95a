/*
 * Handles ether in the shop. Listing and exchange go to an IEtherRepository held by a lazily
 * created singleton. Setting the exchange rate bypasses that repository.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using UniRx;
using Program.Scripts.Domains.Shop;

namespace Program.Scripts.Components.Shop
{
    public class EtherComponent
    {
        private static EtherComponent _instance;
        private readonly IEtherRepository _repository;

        private EtherComponent(IEtherRepository repository)
        {
            _repository = repository;
        }

        public static EtherComponent Instance()
        {
            if (_instance != null)
            {
                return _instance;
            }
            
            // Built from EtherRepository.Instance() on the first call and reused on every later
            // call.
            _instance = new EtherComponent(EtherRepository.Instance());
            return _instance;
        }

        /// <summary>
        /// レート済みのエーテル情報を返却する
        /// </summary>
        public IObservable<List<ShopEtherData>> GetList()
        {
            return _repository.GetList();
        }

        /// <summary>
        /// etherレートを更新する
        /// </summary>
        public IObservable<Unit> SetTransformRate()
        {
            // Calls EtherChangeRete.Instance directly instead of the injected repository, so
            // replacing the repository does not change this behaviour.
            return EtherChangeRete.Instance.SetEtherRate();
        }

        /// <summary>
        /// エーテルの交換
        /// </summary>
        public IObservable<Unit> TransformEther(ExchangeEther exchangeEther)
        {
            // The exchange request goes unchanged to the repository.
            return _repository.TransformEther(exchangeEther);
        }
    }
}
